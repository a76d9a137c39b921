/*
 * A bordered keyword chip whose size follows its auto-sized label.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BriviVik.Shelf.AdInfo
{
    public partial class keywordUC : UserControl
    {
        public keywordUC()
        {
            InitializeComponent();
        }

        public void setKeyWordInfo( string inKeyword)
        {
            keywordLabel.Text = inKeyword;
        }

        /// <summary>
        /// Each paint draws a gray border around the label, sets its colors and font, then resizes
        /// the control to the label's size so the chip fits its text.
        /// </summary>
        private void keywordLabel_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, keywordLabel.DisplayRectangle, Color.FromArgb(112, 112, 112), ButtonBorderStyle.Solid);

            keywordLabel.BackColor = Color.FromArgb(250, 249, 250);
            keywordLabel.Font = new Font("NanumBarunGothic.ttf", 10f);
            this.BackColor = Color.FromArgb(250, 249, 250);

            DoubleBuffered = true;

            this.Width = keywordLabel.Width;
            this.Height = keywordLabel.Height; 
        }
    }
}
