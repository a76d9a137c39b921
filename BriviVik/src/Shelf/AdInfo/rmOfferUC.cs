/*
 * Fills a three-column strip with up to three banner images from a JSON array and makes each one
 * open its link on click.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BriviVik.Shelf.AdInfo
{
    public partial class rmOfferUC : UserControl
    {
        /// <summary>
        /// One banner entry: banneUrl holds the image address and bannerLink the page opened on
        /// click, both read from JSON keys of the same names.
        /// </summary>
        public class offers
        {
            public string banneUrl { get; set; }
            public string bannerLink { get; set; }
        }

        public rmOfferUC()
        {
            InitializeComponent();
        }

        public void setRomanOffer(JArray inRomanOfferArr)
        {
            int arrLen = inRomanOfferArr.Count();
            romanFunctions rf = new romanFunctions();

            var offerrList = inRomanOfferArr.Select(p => new offers
            {
                banneUrl = (string)p["banneUrl"],
                bannerLink = (string)p["bannerLink"]
            }).ToList();

            // Only indices 0 to 2 have a case, so entries past the third are read into the list
            // but never shown. With fewer than three entries, the remaining boxes stay empty, with
            // no hand cursor and no handler.
            for (int i = 0; i < arrLen; i++)
            {
                switch (i)
                {
                    case 0:
                        ROUCpictureBox1.Image = rf.getImageFromURL(offerrList[0].banneUrl);
                        ROUCpictureBox1.Cursor = Cursors.Hand;
                        // The handler reads offerrList at click time and passes bannerLink as the
                        // argument to iexplore.exe.
                        ROUCpictureBox1.MouseClick += new MouseEventHandler((o, a) =>
                        {
                            Process.Start("iexplore.exe", offerrList[0].bannerLink);
                        });
                        break;
                    case 1:
                        ROUCpictureBox2.Image = rf.getImageFromURL(offerrList[1].banneUrl);
                        ROUCpictureBox2.Cursor = Cursors.Hand;
                        ROUCpictureBox2.MouseClick += new MouseEventHandler((o, a) =>
                        {
                            Process.Start("iexplore.exe", offerrList[1].bannerLink);
                        });
                        break;
                    case 2:
                        ROUCpictureBox3.Image = rf.getImageFromURL(offerrList[2].banneUrl);
                        ROUCpictureBox3.Cursor = Cursors.Hand;
                        ROUCpictureBox3.MouseClick += new MouseEventHandler((o, a) =>
                        {
                            Process.Start("iexplore.exe", offerrList[2].bannerLink);
                        });
                        break;
                }
            }
        }
    }
}
