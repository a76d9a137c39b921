namespace BriviVik.Shelf
{
    partial class Form1
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.BookViewLat = new System.Windows.Forms.FlowLayoutPanel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.ShelfListFrameLat = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.BookViewFrameLat = new System.Windows.Forms.Panel();
            this.BookViewLat.SuspendLayout();
            this.ShelfListFrameLat.SuspendLayout();
            this.BookViewFrameLat.SuspendLayout();
            this.SuspendLayout();
            // 
            // BookViewLat
            // 
            this.BookViewLat.AutoScroll = true;
            this.BookViewLat.Controls.Add(this.panel10);
            this.BookViewLat.Location = new System.Drawing.Point(258, 33);
            this.BookViewLat.Name = "BookViewLat";
            this.BookViewLat.Padding = new System.Windows.Forms.Padding(10);
            this.BookViewLat.Size = new System.Drawing.Size(670, 468);
            this.BookViewLat.TabIndex = 0;
            // 
            // panel10
            // 
            this.panel10.Location = new System.Drawing.Point(30, 30);
            this.panel10.Margin = new System.Windows.Forms.Padding(20);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(70, 110);
            this.panel10.TabIndex = 4;
            // 
            // ShelfListFrameLat
            // 
            this.ShelfListFrameLat.BackColor = System.Drawing.Color.White;
            this.ShelfListFrameLat.Controls.Add(this.label3);
            this.ShelfListFrameLat.Controls.Add(this.label2);
            this.ShelfListFrameLat.Location = new System.Drawing.Point(22, 14);
            this.ShelfListFrameLat.Name = "ShelfListFrameLat";
            this.ShelfListFrameLat.Size = new System.Drawing.Size(218, 511);
            this.ShelfListFrameLat.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoEllipsis = true;
            this.label3.Font = new System.Drawing.Font("굴림", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label3.Location = new System.Drawing.Point(3, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 25);
            this.label3.TabIndex = 1;
            this.label3.Text = "renmerixrenmerix";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Font = new System.Drawing.Font("굴림", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label2.Location = new System.Drawing.Point(108, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 25);
            this.label2.TabIndex = 0;
            this.label2.Text = "+ 책꽂이 추가";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BookViewFrameLat
            // 
            this.BookViewFrameLat.Controls.Add(this.BookViewLat);
            this.BookViewFrameLat.Controls.Add(this.ShelfListFrameLat);
            this.BookViewFrameLat.Location = new System.Drawing.Point(12, 12);
            this.BookViewFrameLat.Name = "BookViewFrameLat";
            this.BookViewFrameLat.Size = new System.Drawing.Size(1070, 608);
            this.BookViewFrameLat.TabIndex = 2;
            this.BookViewFrameLat.Paint += new System.Windows.Forms.PaintEventHandler(this.BookViewFrameLat_Paint);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1105, 632);
            this.Controls.Add(this.BookViewFrameLat);
            this.Name = "Form1";
            this.Text = "Form1";
            this.BookViewLat.ResumeLayout(false);
            this.ShelfListFrameLat.ResumeLayout(false);
            this.BookViewFrameLat.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel BookViewLat;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel ShelfListFrameLat;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel BookViewFrameLat;
    }
}
