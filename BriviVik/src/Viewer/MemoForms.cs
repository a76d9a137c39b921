/*
 * Collects a memo in a borderless dialog: Save copies the text box into mStrMemo and sets
 * mActionStatus to -1, while Cancel and the close image share one handler that closes without
 * touching either field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BriviVik.Viewer
{
    /// <summary>
    /// Dialog to write a memo on the selected text. The viewer reads mActionStatus after
    /// ShowDialog: -1 means the memo was saved and mStrMemo holds its text; 0 means it was
    /// cancelled or closed.
    /// </summary>
    public class MemoForms : Form
    {
        public int mActionStatus = 0;
        public string mStrMemo = "";

        private Panel panel4;
        private Panel panel9;
        private Label label8;
        private PictureBox CloseBtn;
        private TextBox MemoTextBox;
        private Button SaveBtn;
        private Button CancelBtn;

        public MemoForms()
        {
            this.InitializeComponent();
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            this.mStrMemo = this.MemoTextBox.Text;
            // Set before Close so the value is in place when the modal call returns.
            this.mActionStatus = -1;
            this.Close();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.panel4 = new Panel();
            this.panel9 = new Panel();
            this.label8 = new Label();
            this.CloseBtn = new PictureBox();
            this.MemoTextBox = new TextBox();
            this.SaveBtn = new Button();
            this.CancelBtn = new Button();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.CloseBtn).BeginInit();
            this.SuspendLayout();
            this.panel4.BackColor = Color.White;
            this.panel4.Controls.Add(this.label8);
            this.panel4.Controls.Add(this.CloseBtn);
            this.panel4.Location = new Point(1, 1);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(388, 34);
            this.label8.AutoSize = true;
            this.label8.Font = new Font("굴림", 12f, FontStyle.Bold, GraphicsUnit.Point, 129);
            this.label8.Location = new Point(15, 9);
            this.label8.Name = "label8";
            this.label8.Text = "메모";
            this.CloseBtn.BackgroundImage = BriviVik.Properties.Resources.BI_Btn_Close_N;
            this.CloseBtn.Location = new Point(363, 9);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new Size(17, 17);
            this.CloseBtn.Click += new EventHandler(this.CancelBtn_Click);
            this.MemoTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.MemoTextBox.ImeMode = ImeMode.Hangul;
            this.MemoTextBox.Location = new Point(10, 10);
            this.MemoTextBox.Multiline = true;
            this.MemoTextBox.Name = "MemoTextBox";
            this.MemoTextBox.ScrollBars = ScrollBars.Vertical;
            this.MemoTextBox.Size = new Size(368, 190);
            this.MemoTextBox.TabIndex = 0;
            this.SaveBtn.Location = new Point(213, 212);
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.Size = new Size(80, 28);
            this.SaveBtn.TabIndex = 1;
            this.SaveBtn.Text = "저장";
            this.SaveBtn.Click += new EventHandler(this.SaveBtn_Click);
            this.CancelBtn.Location = new Point(298, 212);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new Size(80, 28);
            this.CancelBtn.TabIndex = 2;
            this.CancelBtn.Text = "취소";
            this.CancelBtn.Click += new EventHandler(this.CancelBtn_Click);
            // The body panel sits 1 px inside the form, so the grey form shows as a frame.
            this.panel9.BackColor = Color.White;
            this.panel9.Controls.Add(this.MemoTextBox);
            this.panel9.Controls.Add(this.SaveBtn);
            this.panel9.Controls.Add(this.CancelBtn);
            this.panel9.Location = new Point(1, 36);
            this.panel9.Name = "panel9";
            this.panel9.Size = new Size(388, 251);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.CloseBtn).EndInit();
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(112, 112, 112);
            this.ClientSize = new Size(390, 288);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel9);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "MemoForms";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "메모";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
