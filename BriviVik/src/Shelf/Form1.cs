/*
 * A form whose whole layout comes from its designer half; its click and paint handlers are empty,
 * so it displays the shelf panels without behaviour.
 */
using System;
using System.Windows.Forms;

namespace BriviVik.Shelf
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// 기본 생성자
        /// </summary>
        public Form1()
        {
            InitializeComponent();
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void BookViewFrameLat_Paint(object sender, PaintEventArgs e)
        {
            
        }
    }
}
