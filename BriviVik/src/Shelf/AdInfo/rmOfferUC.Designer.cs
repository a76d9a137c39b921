namespace BriviVik.Shelf.AdInfo
{
    partial class rmOfferUC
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
            this.roucTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.ROUCpictureBox3 = new System.Windows.Forms.PictureBox();
            this.ROUCpictureBox2 = new System.Windows.Forms.PictureBox();
            this.ROUCpictureBox1 = new System.Windows.Forms.PictureBox();
            this.roucTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ROUCpictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ROUCpictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ROUCpictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // roucTableLayout
            // 
            this.roucTableLayout.ColumnCount = 3;
            this.roucTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.roucTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.roucTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.roucTableLayout.Controls.Add(this.ROUCpictureBox3, 2, 0);
            this.roucTableLayout.Controls.Add(this.ROUCpictureBox2, 1, 0);
            this.roucTableLayout.Controls.Add(this.ROUCpictureBox1, 0, 0);
            this.roucTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.roucTableLayout.Location = new System.Drawing.Point(0, 0);
            this.roucTableLayout.Name = "roucTableLayout";
            this.roucTableLayout.RowCount = 1;
            this.roucTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.roucTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.roucTableLayout.Size = new System.Drawing.Size(900, 150);
            this.roucTableLayout.TabIndex = 1;
            // 
            // ROUCpictureBox3
            // 
            this.ROUCpictureBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ROUCpictureBox3.Location = new System.Drawing.Point(600, 0);
            this.ROUCpictureBox3.Margin = new System.Windows.Forms.Padding(0);
            this.ROUCpictureBox3.Name = "ROUCpictureBox3";
            this.ROUCpictureBox3.Padding = new System.Windows.Forms.Padding(1);
            this.ROUCpictureBox3.Size = new System.Drawing.Size(300, 150);
            this.ROUCpictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ROUCpictureBox3.TabIndex = 2;
            this.ROUCpictureBox3.TabStop = false;
            // 
            // ROUCpictureBox2
            // 
            this.ROUCpictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ROUCpictureBox2.Location = new System.Drawing.Point(300, 0);
            this.ROUCpictureBox2.Margin = new System.Windows.Forms.Padding(0);
            this.ROUCpictureBox2.Name = "ROUCpictureBox2";
            this.ROUCpictureBox2.Padding = new System.Windows.Forms.Padding(1);
            this.ROUCpictureBox2.Size = new System.Drawing.Size(300, 150);
            this.ROUCpictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ROUCpictureBox2.TabIndex = 1;
            this.ROUCpictureBox2.TabStop = false;
            // 
            // ROUCpictureBox1
            // 
            this.ROUCpictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ROUCpictureBox1.Location = new System.Drawing.Point(0, 0);
            this.ROUCpictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.ROUCpictureBox1.Name = "ROUCpictureBox1";
            this.ROUCpictureBox1.Padding = new System.Windows.Forms.Padding(1);
            this.ROUCpictureBox1.Size = new System.Drawing.Size(300, 150);
            this.ROUCpictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ROUCpictureBox1.TabIndex = 0;
            this.ROUCpictureBox1.TabStop = false;
            // 
            // rmOfferUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.roucTableLayout);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "rmOfferUC";
            this.Size = new System.Drawing.Size(900, 150);
            this.roucTableLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ROUCpictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ROUCpictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ROUCpictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel roucTableLayout;
        private System.Windows.Forms.PictureBox ROUCpictureBox3;
        private System.Windows.Forms.PictureBox ROUCpictureBox2;
        private System.Windows.Forms.PictureBox ROUCpictureBox1;
    }
}
