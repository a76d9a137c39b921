/*
 * A book card made of a cover image with an adult mark laid over it, title and writer labels, and
 * up to three badges. The constructor hides every badge. setcrmEbookUC then fills the texts, loads
 * the cover from a URL and shows badges in slots at y 276 and 314, x 0 or 70, each placed
 * according to the badges shown before it. Clicking the cover opens the stored link.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using BriviVik.Properties;

namespace BriviVik.Shelf.AdInfo
{
    public partial class crmEbookUC : UserControl
    {
        private string ebookLink;
        /// <summary>
        /// chk is set when eDok or ePre takes slot (0,276), and chk2 when the event badge is shown;
        /// the badges placed after them read these flags to find a free slot.
        /// </summary>
        private bool chk = false, chk2 = false;

        public crmEbookUC()
        {
            InitializeComponent();
            e19.Visible = false;
            // Making the mark a child of the cover draws it on top of the image, at the cover's
            // top-left corner.
            e19.Parent = ePictureBox;
            ePre.Visible = false;
            eEve.Visible = false;
            e10.Visible = false;
            eDok.Visible = false;
            
            chk2 = false;

            eName.Font = new Font("NanumBarunGothic.ttf", 12, FontStyle.Bold);
            eName.ForeColor = ColorTranslator.FromHtml("#1A232A");

            eWriter.Font = new Font("NanumBarunGothic.ttf", 12, FontStyle.Bold);
            eWriter.ForeColor = ColorTranslator.FromHtml("#876CB8");
        }

        public void setcrmEbookUC(int inMaringRight, string inebookLink, string inebookName, string inebookExTF, string inebookAdultTF, string inebookKinds, string inebook10PerTF, string inebookRecomTF, string inwriterName, string inimgURL)
        {
            this.Margin = new Padding(0, 0, inMaringRight, 0);

            ebookLink = inebookLink;
            eName.Text = inebookName;

            switch (inebookExTF)
            {
                case "Y":
                    eDok.Visible = true;
                    eDok.Location = new Point(0, 276);
                    chk = true;
                    break;
                case "P":
                    ePre.Visible = true;
                    ePre.Location = new Point(0, 276);
                    chk = true;
                    break;
            }

            if(inebookAdultTF == "Y")
            {
                e19.Visible = true;   
            }

            // inebookKinds must not be null. Example: ExTF "Y", kinds containing "event" and
            // 10PerTF "Y" give eDok at (0,276), eEve at (70,276) and e10 at (0,314); without ExTF,
            // eEve takes (0,276) and e10 moves to (70,276).
            if (inebookKinds.Contains("event"))
            {
                chk2 = true;
                eEve.Visible = true;
                if (chk)
                {
                    eEve.Location = new Point(70, 276);
                }
                else
                {
                    eEve.Location = new Point(0, 276);
                }
            }

            if(inebook10PerTF == "Y")
            {
                e10.Visible = true;
                if(chk2 && chk)
                {
                    e10.Location = new Point(0, 314);
                }
                else if(chk2 && !chk)
                {
                    e10.Location = new Point(70, 276);
                }else
                {
                    e10.Location = new Point(70, 276);
                }
            }

            eWriter.Text = inwriterName;

            romanFunctions rf = new romanFunctions();
            ePictureBox.Image = rf.getImageFromURL(inimgURL);
        }

        private void ePictureBox_Click(object sender, EventArgs e)
        {
            Process.Start("iexplore.exe", ebookLink);
        }
    }
}
