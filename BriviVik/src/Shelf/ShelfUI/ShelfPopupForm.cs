/*
 * Shared frame for the shelf pop-ups: the constructor builds a white bordered panel holding the
 * title and the OK and cancel buttons, and a subclass stacks caption and text-box rows on it
 * through addTextRow. All rows must be added before the form loads, because the Load handler
 * places the buttons under the last row and sizes the panel and the form from RowY. OK asks onOk
 * and closes only when it returns true, setting IsRefreshShelfLayout; cancel closes and leaves the
 * flag false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BriviVik.Mgmt;

namespace BriviVik.Shelf.ShelfUI
{
    /// <summary>
    /// The frame the shelf pop-ups share, in ShelfListForm's style: a borderless white box
    /// centred on the parent, a title, text rows, and OK/cancel buttons. OK runs onOk.
    /// </summary>
    public class ShelfPopupForm : Form
    {
        //책장 화면을 갱신할지 여부 (OK accepted)
        public bool IsRefreshShelfLayout;

        /// <summary>
        /// The parent's rectangle is kept until Load, when the pop-up's own size is known and it
        /// can be centred.
        /// </summary>
        private int mParentX;
        private int mParentY;
        private int mParentW;
        private int mParentH;

        protected Panel FramePanel;
        protected Button OkBtn;
        protected Button CancelBtn;
        /// <summary>
        /// Top of the next row: it starts under the title label (10 + 20) and grows by 30 per row.
        /// </summary>
        private int RowY = 40;

        public ShelfPopupForm(string title, int nParentX, int nParentY, int nParentW, int nParentH)
        {
            this.mParentX = nParentX;
            this.mParentY = nParentY;
            this.mParentW = nParentW;
            this.mParentH = nParentH;

            this.FramePanel = new Panel();
            this.FramePanel.BackColor = Color.White;
            this.FramePanel.BorderStyle = BorderStyle.FixedSingle;
            this.FramePanel.Location = new Point(0, 0);

            Label titleLabel = new Label();
            titleLabel.Font = new Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            titleLabel.Location = new Point(10, 10);
            titleLabel.Size = new Size(260, 20);
            titleLabel.Text = title;
            this.FramePanel.Controls.Add(titleLabel);

            this.OkBtn = new Button();
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Text = "확인";
            this.OkBtn.Size = new Size(75, 23);
            this.OkBtn.Click += new EventHandler(this.OkBtn_Click);

            this.CancelBtn = new Button();
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Text = "취소";
            this.CancelBtn.Size = new Size(75, 23);
            this.CancelBtn.Click += new EventHandler(this.CancelBtn_Click);

            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            // Enter runs OkBtn's click and Escape runs CancelBtn's, so the keys take the same
            // paths as the buttons.
            this.AcceptButton = this.OkBtn;
            this.CancelButton = this.CancelBtn;
            this.Controls.Add(this.FramePanel);
            this.Load += new EventHandler(this.ShelfPopupForm_Load);
        }

        /// <summary>
        /// Adds a caption and a text box under the previous row.
        /// </summary>
        protected TextBox addTextRow(string name, string caption, string text, bool isPassword)
        {
            Label lbl = new Label();
            lbl.ForeColor = Color.FromArgb(112, 112, 112);
            lbl.Location = new Point(10, RowY + 3);
            lbl.Size = new Size(100, 20);
            lbl.Text = caption;
            this.FramePanel.Controls.Add(lbl);

            TextBox txt = new TextBox();
            txt.Name = name;
            txt.BorderStyle = BorderStyle.FixedSingle;
            txt.Location = new Point(110, RowY);
            txt.Size = new Size(160, 21);
            txt.Text = text;
            if (isPassword)
            {
                txt.PasswordChar = '*';
            }
            this.FramePanel.Controls.Add(txt);

            // Two rows take RowY from 40 to 70 and leave it at 100.
            RowY += 30;
            return txt;
        }

        private void ShelfPopupForm_Load(object sender, EventArgs e)
        {
            // With RowY at 100 the buttons sit at y 110 and the frame is 280 by 145, 12 pixels
            // below the buttons' bottom edge.
            this.OkBtn.Location = new Point(60, RowY + 10);
            this.CancelBtn.Location = new Point(145, RowY + 10);
            this.FramePanel.Controls.Add(this.OkBtn);
            this.FramePanel.Controls.Add(this.CancelBtn);
            this.FramePanel.Size = new Size(280, RowY + 45);
            this.ClientSize = this.FramePanel.Size;

            // Centred on the parent, as ShelfListForm does.
            this.Location = new Point(mParentX + (mParentW - this.Width) / 2, mParentY + (mParentH - this.Height) / 2);
        }

        /// <summary>
        /// Returns true when the input is accepted; the form then closes with IsRefreshShelfLayout.
        /// </summary>
        protected virtual bool onOk()
        {
            // The base accepts without checking; a subclass overrides it to check its rows.
            return true;
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            // On false the pop-up stays open with the flag unset, so the user can correct the
            // input.
            if (onOk())
            {
                IsRefreshShelfLayout = true;
                this.Close();
            }
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
