namespace BriviVik.Shelf.AdInfo
{
    partial class rmNewUC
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
            this.rmNewFPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // rmNewFPanel
            // 
            this.rmNewFPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rmNewFPanel.Location = new System.Drawing.Point(0, 0);
            this.rmNewFPanel.Margin = new System.Windows.Forms.Padding(0);
            this.rmNewFPanel.Name = "rmNewFPanel";
            this.rmNewFPanel.Size = new System.Drawing.Size(900, 294);
            this.rmNewFPanel.TabIndex = 0;
            // 
            // rmNewUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rmNewFPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "rmNewUC";
            this.Size = new System.Drawing.Size(900, 294);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel rmNewFPanel;
    }
}
