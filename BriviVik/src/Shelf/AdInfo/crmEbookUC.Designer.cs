namespace BriviVik.Shelf.AdInfo
{
    partial class crmEbookUC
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
            this.eName = new System.Windows.Forms.Label();
            this.eWriter = new System.Windows.Forms.Label();
            this.eDok = new System.Windows.Forms.PictureBox();
            this.e10 = new System.Windows.Forms.PictureBox();
            this.eEve = new System.Windows.Forms.PictureBox();
            this.ePre = new System.Windows.Forms.PictureBox();
            this.e19 = new System.Windows.Forms.PictureBox();
            this.ePictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.eDok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.e10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eEve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ePre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.e19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // eName
            // 
            this.eName.Font = new System.Drawing.Font("굴림", 12F);
            this.eName.Location = new System.Drawing.Point(0, 196);
            this.eName.Margin = new System.Windows.Forms.Padding(0);
            this.eName.Name = "eName";
            this.eName.Size = new System.Drawing.Size(125, 23);
            this.eName.TabIndex = 2;
            this.eName.Text = "label1";
            // 
            // eWriter
            // 
            this.eWriter.Font = new System.Drawing.Font("굴림", 12F);
            this.eWriter.Location = new System.Drawing.Point(0, 235);
            this.eWriter.Margin = new System.Windows.Forms.Padding(0);
            this.eWriter.Name = "eWriter";
            this.eWriter.Size = new System.Drawing.Size(125, 23);
            this.eWriter.TabIndex = 3;
            this.eWriter.Text = "label1";
            // 
            // eDok
            // 
            this.eDok.Image = global::BriviVik.Properties.Resources.그룹_54;
            this.eDok.Location = new System.Drawing.Point(70, 314);
            this.eDok.Margin = new System.Windows.Forms.Padding(0);
            this.eDok.Name = "eDok";
            this.eDok.Size = new System.Drawing.Size(37, 28);
            this.eDok.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.eDok.TabIndex = 7;
            this.eDok.TabStop = false;
            // 
            // e10
            // 
            this.e10.Image = global::BriviVik.Properties.Resources.그룹_49;
            this.e10.Location = new System.Drawing.Point(0, 314);
            this.e10.Margin = new System.Windows.Forms.Padding(0);
            this.e10.Name = "e10";
            this.e10.Size = new System.Drawing.Size(37, 28);
            this.e10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.e10.TabIndex = 6;
            this.e10.TabStop = false;
            // 
            // eEve
            // 
            this.eEve.Image = global::BriviVik.Properties.Resources.그룹_48;
            this.eEve.Location = new System.Drawing.Point(70, 276);
            this.eEve.Margin = new System.Windows.Forms.Padding(0);
            this.eEve.Name = "eEve";
            this.eEve.Size = new System.Drawing.Size(50, 28);
            this.eEve.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.eEve.TabIndex = 5;
            this.eEve.TabStop = false;
            // 
            // ePre
            // 
            this.ePre.Image = global::BriviVik.Properties.Resources.그룹_47;
            this.ePre.Location = new System.Drawing.Point(0, 276);
            this.ePre.Margin = new System.Windows.Forms.Padding(0);
            this.ePre.Name = "ePre";
            this.ePre.Size = new System.Drawing.Size(50, 28);
            this.ePre.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ePre.TabIndex = 4;
            this.ePre.TabStop = false;
            // 
            // e19
            // 
            this.e19.Image = global::BriviVik.Properties.Resources.mark_19_3;
            this.e19.Location = new System.Drawing.Point(0, 0);
            this.e19.Margin = new System.Windows.Forms.Padding(0);
            this.e19.Name = "e19";
            this.e19.Size = new System.Drawing.Size(30, 30);
            this.e19.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.e19.TabIndex = 1;
            this.e19.TabStop = false;
            // 
            // ePictureBox
            // 
            this.ePictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ePictureBox.Location = new System.Drawing.Point(0, 0);
            this.ePictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.ePictureBox.Name = "ePictureBox";
            this.ePictureBox.Size = new System.Drawing.Size(125, 184);
            this.ePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ePictureBox.TabIndex = 0;
            this.ePictureBox.TabStop = false;
            this.ePictureBox.Click += new System.EventHandler(this.ePictureBox_Click);
            // 
            // crmEbookUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.eDok);
            this.Controls.Add(this.e10);
            this.Controls.Add(this.eEve);
            this.Controls.Add(this.ePre);
            this.Controls.Add(this.eWriter);
            this.Controls.Add(this.eName);
            this.Controls.Add(this.e19);
            this.Controls.Add(this.ePictureBox);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "crmEbookUC";
            this.Size = new System.Drawing.Size(125, 370);
            ((System.ComponentModel.ISupportInitialize)(this.eDok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.e10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eEve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ePre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.e19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ePictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox ePictureBox;
        private System.Windows.Forms.PictureBox e19;
        private System.Windows.Forms.Label eName;
        private System.Windows.Forms.Label eWriter;
        private System.Windows.Forms.PictureBox ePre;
        private System.Windows.Forms.PictureBox eEve;
        private System.Windows.Forms.PictureBox eDok;
        private System.Windows.Forms.PictureBox e10;
    }
}
