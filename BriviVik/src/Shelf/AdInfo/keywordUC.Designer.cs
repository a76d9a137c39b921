namespace BriviVik.Shelf.AdInfo
{
    partial class keywordUC
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.keywordLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // keywordLabel
            // 
            this.keywordLabel.AutoSize = true;
            this.keywordLabel.Location = new System.Drawing.Point(0, 0);
            this.keywordLabel.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.keywordLabel.Name = "keywordLabel";
            this.keywordLabel.Padding = new System.Windows.Forms.Padding(5);
            this.keywordLabel.Size = new System.Drawing.Size(48, 22);
            this.keywordLabel.TabIndex = 1;
            this.keywordLabel.Text = "label1";
            this.keywordLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.keywordLabel_Paint);
            // 
            // keywordUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.keywordLabel);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.Name = "keywordUC";
            this.Size = new System.Drawing.Size(160, 54);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label keywordLabel;
    }
}
