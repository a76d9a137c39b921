namespace BriviVik.Viewer.Pref
{
    partial class PrefForm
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

        #region Windows Form 디자이너에서 생성한 코드

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrefForm));
            this.evFontFaceGothic = new System.Windows.Forms.Button();
            this.evFontFaceMyoungJo = new System.Windows.Forms.Button();
            this.PrefFontFace = new System.Windows.Forms.ComboBox();
            this.evFontSizeValue = new System.Windows.Forms.Label();
            this.evLineSpaceValue = new System.Windows.Forms.Label();
            this.evContentMarginValue = new System.Windows.Forms.Label();
            this.radioBgColor_3 = new System.Windows.Forms.RadioButton();
            this.radioBgColor_5 = new System.Windows.Forms.RadioButton();
            this.radioBgColor_2 = new System.Windows.Forms.RadioButton();
            this.radioBgColor_1 = new System.Windows.Forms.RadioButton();
            this.radioBgColor_0 = new System.Windows.Forms.RadioButton();
            this.radioBgColor_4 = new System.Windows.Forms.RadioButton();
            this.PrefBtnOk = new System.Windows.Forms.Button();
            this.PrefBtnClose = new System.Windows.Forms.Button();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.CloseBtn = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.evContentMarginIncreaseBtn = new System.Windows.Forms.PictureBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.evContentMarginDecreaseBtn = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.evLineSpaceIncreaseBtn = new System.Windows.Forms.PictureBox();
            this.evFontSizeIncreaseBtn = new System.Windows.Forms.PictureBox();
            this.evLineSpaceDecreaseBtn = new System.Windows.Forms.PictureBox();
            this.evFontSizeDecreaseBtn = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CloseBtn)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evContentMarginIncreaseBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evContentMarginDecreaseBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evLineSpaceIncreaseBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evFontSizeIncreaseBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evLineSpaceDecreaseBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evFontSizeDecreaseBtn)).BeginInit();
            this.SuspendLayout();
            // 
            // evFontFaceGothic
            // 
            this.evFontFaceGothic.Location = new System.Drawing.Point(224, 51);
            this.evFontFaceGothic.Name = "evFontFaceGothic";
            this.evFontFaceGothic.Size = new System.Drawing.Size(75, 23);
            this.evFontFaceGothic.TabIndex = 2;
            this.evFontFaceGothic.Text = "고딕";
            this.evFontFaceGothic.UseVisualStyleBackColor = true;
            this.evFontFaceGothic.Click += new System.EventHandler(this.evFontFaceGothic_Click);
            // 
            // evFontFaceMyoungJo
            // 
            this.evFontFaceMyoungJo.Location = new System.Drawing.Point(143, 51);
            this.evFontFaceMyoungJo.Name = "evFontFaceMyoungJo";
            this.evFontFaceMyoungJo.Size = new System.Drawing.Size(75, 23);
            this.evFontFaceMyoungJo.TabIndex = 1;
            this.evFontFaceMyoungJo.Text = "명조";
            this.evFontFaceMyoungJo.UseVisualStyleBackColor = true;
            this.evFontFaceMyoungJo.Click += new System.EventHandler(this.evFontFaceMyoungJo_Click);
            // 
            // PrefFontFace
            // 
            this.PrefFontFace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PrefFontFace.Font = new System.Drawing.Font("돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.PrefFontFace.FormattingEnabled = true;
            this.PrefFontFace.ItemHeight = 12;
            this.PrefFontFace.Location = new System.Drawing.Point(143, 87);
            this.PrefFontFace.Name = "PrefFontFace";
            this.PrefFontFace.Size = new System.Drawing.Size(156, 20);
            this.PrefFontFace.TabIndex = 0;
            this.PrefFontFace.SelectedIndexChanged += new System.EventHandler(this.PrefFontFace_SelectedIndexChanged);
            // 
            // evFontSizeValue
            // 
            this.evFontSizeValue.Font = new System.Drawing.Font("돋움체", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.evFontSizeValue.Location = new System.Drawing.Point(181, 160);
            this.evFontSizeValue.Name = "evFontSizeValue";
            this.evFontSizeValue.Size = new System.Drawing.Size(80, 16);
            this.evFontSizeValue.TabIndex = 2;
            this.evFontSizeValue.Text = "원본";
            this.evFontSizeValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // evLineSpaceValue
            // 
            this.evLineSpaceValue.Font = new System.Drawing.Font("돋움체", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.evLineSpaceValue.Location = new System.Drawing.Point(181, 230);
            this.evLineSpaceValue.Name = "evLineSpaceValue";
            this.evLineSpaceValue.Size = new System.Drawing.Size(80, 16);
            this.evLineSpaceValue.TabIndex = 2;
            this.evLineSpaceValue.Text = "원본";
            this.evLineSpaceValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // evContentMarginValue
            // 
            this.evContentMarginValue.Font = new System.Drawing.Font("돋움체", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.evContentMarginValue.Location = new System.Drawing.Point(181, 300);
            this.evContentMarginValue.Name = "evContentMarginValue";
            this.evContentMarginValue.Size = new System.Drawing.Size(80, 16);
            this.evContentMarginValue.TabIndex = 2;
            this.evContentMarginValue.Text = "원본";
            this.evContentMarginValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radioBgColor_3
            // 
            this.radioBgColor_3.AutoSize = true;
            this.radioBgColor_3.BackColor = System.Drawing.Color.Black;
            this.radioBgColor_3.Font = new System.Drawing.Font("돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.radioBgColor_3.ForeColor = System.Drawing.Color.White;
            this.radioBgColor_3.Location = new System.Drawing.Point(265, 362);
            this.radioBgColor_3.Name = "radioBgColor_3";
            this.radioBgColor_3.Size = new System.Drawing.Size(107, 16);
            this.radioBgColor_3.TabIndex = 15;
            this.radioBgColor_3.TabStop = true;
            this.radioBgColor_3.Text = "가나다 123 ABC";
            this.radioBgColor_3.UseVisualStyleBackColor = false;
            this.radioBgColor_3.Click += new System.EventHandler(this.radioBgColor_3_Click);
            // 
            // radioBgColor_5
            // 
            this.radioBgColor_5.AutoSize = true;
            this.radioBgColor_5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(73)))), ((int)(((byte)(107)))));
            this.radioBgColor_5.Font = new System.Drawing.Font("돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.radioBgColor_5.ForeColor = System.Drawing.Color.White;
            this.radioBgColor_5.Location = new System.Drawing.Point(265, 425);
            this.radioBgColor_5.Name = "radioBgColor_5";
            this.radioBgColor_5.Size = new System.Drawing.Size(107, 16);
            this.radioBgColor_5.TabIndex = 13;
            this.radioBgColor_5.TabStop = true;
            this.radioBgColor_5.Text = "가나다 123 ABC";
            this.radioBgColor_5.UseVisualStyleBackColor = false;
            this.radioBgColor_5.Click += new System.EventHandler(this.radioBgColor_5_Click);
            // 
            // radioBgColor_2
            // 
            this.radioBgColor_2.AutoSize = true;
            this.radioBgColor_2.BackColor = System.Drawing.Color.LightBlue;
            this.radioBgColor_2.Font = new System.Drawing.Font("돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.radioBgColor_2.ForeColor = System.Drawing.Color.Black;
            this.radioBgColor_2.Location = new System.Drawing.Point(143, 425);
            this.radioBgColor_2.Name = "radioBgColor_2";
            this.radioBgColor_2.Size = new System.Drawing.Size(107, 16);
            this.radioBgColor_2.TabIndex = 11;
            this.radioBgColor_2.TabStop = true;
            this.radioBgColor_2.Text = "가나다 123 ABC";
            this.radioBgColor_2.UseVisualStyleBackColor = false;
            this.radioBgColor_2.Click += new System.EventHandler(this.radioBgColor_2_Click);
            // 
            // radioBgColor_1
            // 
            this.radioBgColor_1.AutoSize = true;
            this.radioBgColor_1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(232)))), ((int)(((byte)(209)))));
            this.radioBgColor_1.Font = new System.Drawing.Font("돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.radioBgColor_1.ForeColor = System.Drawing.Color.Black;
            this.radioBgColor_1.Location = new System.Drawing.Point(143, 393);
            this.radioBgColor_1.Name = "radioBgColor_1";
            this.radioBgColor_1.Size = new System.Drawing.Size(107, 16);
            this.radioBgColor_1.TabIndex = 10;
            this.radioBgColor_1.TabStop = true;
            this.radioBgColor_1.Text = "가나다 123 ABC";
            this.radioBgColor_1.UseVisualStyleBackColor = false;
            this.radioBgColor_1.Click += new System.EventHandler(this.radioBgColor_1_Click);
            // 
            // radioBgColor_0
            // 
            this.radioBgColor_0.AutoSize = true;
            this.radioBgColor_0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.radioBgColor_0.Font = new System.Drawing.Font("돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.radioBgColor_0.ForeColor = System.Drawing.Color.Black;
            this.radioBgColor_0.Location = new System.Drawing.Point(143, 362);
            this.radioBgColor_0.Name = "radioBgColor_0";
            this.radioBgColor_0.Size = new System.Drawing.Size(107, 16);
            this.radioBgColor_0.TabIndex = 9;
            this.radioBgColor_0.TabStop = true;
            this.radioBgColor_0.Text = "가나다 123 ABC";
            this.radioBgColor_0.UseVisualStyleBackColor = false;
            this.radioBgColor_0.Click += new System.EventHandler(this.radioBgColor_0_Click);
            // 
            // radioBgColor_4
            // 
            this.radioBgColor_4.AutoSize = true;
            this.radioBgColor_4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(90)))), ((int)(((byte)(9)))));
            this.radioBgColor_4.Font = new System.Drawing.Font("돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.radioBgColor_4.ForeColor = System.Drawing.Color.White;
            this.radioBgColor_4.Location = new System.Drawing.Point(265, 393);
            this.radioBgColor_4.Name = "radioBgColor_4";
            this.radioBgColor_4.Size = new System.Drawing.Size(107, 16);
            this.radioBgColor_4.TabIndex = 8;
            this.radioBgColor_4.TabStop = true;
            this.radioBgColor_4.Text = "가나다 123 ABC";
            this.radioBgColor_4.UseVisualStyleBackColor = false;
            this.radioBgColor_4.Click += new System.EventHandler(this.radioBgColor_4_Click);
            // 
            // PrefBtnOk
            // 
            this.PrefBtnOk.Font = new System.Drawing.Font("돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.PrefBtnOk.Location = new System.Drawing.Point(109, 498);
            this.PrefBtnOk.Name = "PrefBtnOk";
            this.PrefBtnOk.Size = new System.Drawing.Size(75, 23);
            this.PrefBtnOk.TabIndex = 22;
            this.PrefBtnOk.Text = "적  용";
            this.PrefBtnOk.UseVisualStyleBackColor = true;
            this.PrefBtnOk.Click += new System.EventHandler(this.PrefBtnOk_Click);
            // 
            // PrefBtnClose
            // 
            this.PrefBtnClose.Font = new System.Drawing.Font("돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.PrefBtnClose.Location = new System.Drawing.Point(223, 498);
            this.PrefBtnClose.Name = "PrefBtnClose";
            this.PrefBtnClose.Size = new System.Drawing.Size(75, 23);
            this.PrefBtnClose.TabIndex = 23;
            this.PrefBtnClose.Text = "취  소";
            this.PrefBtnClose.UseVisualStyleBackColor = true;
            this.PrefBtnClose.Click += new System.EventHandler(this.PrefBtnClose_Click);
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.panel7.Location = new System.Drawing.Point(0, 460);
            this.panel7.Margin = new System.Windows.Forms.Padding(0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(388, 1);
            this.panel7.TabIndex = 42;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.panel8);
            this.panel4.Controls.Add(this.label8);
            this.panel4.Controls.Add(this.CloseBtn);
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(387, 34);
            this.panel4.TabIndex = 43;
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.panel8.Location = new System.Drawing.Point(0, 33);
            this.panel8.Margin = new System.Windows.Forms.Padding(0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(388, 1);
            this.panel8.TabIndex = 44;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label8.Location = new System.Drawing.Point(15, 9);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(76, 16);
            this.label8.TabIndex = 37;
            this.label8.Text = "보기설정";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CloseBtn
            // 
            this.CloseBtn.BackgroundImage = global::BriviVik.Properties.Resources.BI_Btn_Close_N;
            this.CloseBtn.Location = new System.Drawing.Point(363, 9);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new System.Drawing.Size(17, 17);
            this.CloseBtn.TabIndex = 38;
            this.CloseBtn.TabStop = false;
            this.CloseBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CloseBtn_MouseClick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.radioBgColor_3);
            this.panel1.Controls.Add(this.PrefBtnOk);
            this.panel1.Controls.Add(this.PrefBtnClose);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.radioBgColor_5);
            this.panel1.Controls.Add(this.evContentMarginValue);
            this.panel1.Controls.Add(this.radioBgColor_2);
            this.panel1.Controls.Add(this.evLineSpaceValue);
            this.panel1.Controls.Add(this.radioBgColor_1);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.radioBgColor_0);
            this.panel1.Controls.Add(this.radioBgColor_4);
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Controls.Add(this.evContentMarginIncreaseBtn);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.evContentMarginDecreaseBtn);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.evLineSpaceIncreaseBtn);
            this.panel1.Controls.Add(this.evFontSizeIncreaseBtn);
            this.panel1.Controls.Add(this.evLineSpaceDecreaseBtn);
            this.panel1.Controls.Add(this.evFontSizeDecreaseBtn);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.evFontSizeValue);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.evFontFaceGothic);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.evFontFaceMyoungJo);
            this.panel1.Controls.Add(this.PrefFontFace);
            this.panel1.Controls.Add(this.panel7);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(388, 558);
            this.panel1.TabIndex = 44;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label4.Location = new System.Drawing.Point(36, 401);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 16);
            this.label4.TabIndex = 59;
            this.label4.Text = "스타일";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label7.Location = new System.Drawing.Point(36, 380);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 16);
            this.label7.TabIndex = 58;
            this.label7.Text = "페이지";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.panel6.Location = new System.Drawing.Point(0, 340);
            this.panel6.Margin = new System.Windows.Forms.Padding(0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(388, 1);
            this.panel6.TabIndex = 54;
            // 
            // evContentMarginIncreaseBtn
            // 
            this.evContentMarginIncreaseBtn.BackColor = System.Drawing.Color.Transparent;
            this.evContentMarginIncreaseBtn.BackgroundImage = global::BriviVik.Properties.Resources.Viewer_Plus;
            this.evContentMarginIncreaseBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.evContentMarginIncreaseBtn.Location = new System.Drawing.Point(267, 293);
            this.evContentMarginIncreaseBtn.Name = "evContentMarginIncreaseBtn";
            this.evContentMarginIncreaseBtn.Size = new System.Drawing.Size(32, 32);
            this.evContentMarginIncreaseBtn.TabIndex = 57;
            this.evContentMarginIncreaseBtn.TabStop = false;
            this.evContentMarginIncreaseBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.evContentMarginIncreaseBtn_MouseClick);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.panel5.Location = new System.Drawing.Point(0, 270);
            this.panel5.Margin = new System.Windows.Forms.Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(388, 1);
            this.panel5.TabIndex = 49;
            // 
            // evContentMarginDecreaseBtn
            // 
            this.evContentMarginDecreaseBtn.BackColor = System.Drawing.Color.Transparent;
            this.evContentMarginDecreaseBtn.BackgroundImage = global::BriviVik.Properties.Resources.Viewer_Minus;
            this.evContentMarginDecreaseBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.evContentMarginDecreaseBtn.Location = new System.Drawing.Point(143, 293);
            this.evContentMarginDecreaseBtn.Name = "evContentMarginDecreaseBtn";
            this.evContentMarginDecreaseBtn.Size = new System.Drawing.Size(32, 32);
            this.evContentMarginDecreaseBtn.TabIndex = 56;
            this.evContentMarginDecreaseBtn.TabStop = false;
            this.evContentMarginDecreaseBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.evContentMarginDecreaseBtn_MouseClick);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.panel3.Location = new System.Drawing.Point(0, 200);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(388, 1);
            this.panel3.TabIndex = 43;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label5.Location = new System.Drawing.Point(36, 300);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 16);
            this.label5.TabIndex = 55;
            this.label5.Text = "여백";
            // 
            // evLineSpaceIncreaseBtn
            // 
            this.evLineSpaceIncreaseBtn.BackColor = System.Drawing.Color.Transparent;
            this.evLineSpaceIncreaseBtn.BackgroundImage = global::BriviVik.Properties.Resources.Viewer_Plus;
            this.evLineSpaceIncreaseBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.evLineSpaceIncreaseBtn.Location = new System.Drawing.Point(267, 223);
            this.evLineSpaceIncreaseBtn.Name = "evLineSpaceIncreaseBtn";
            this.evLineSpaceIncreaseBtn.Size = new System.Drawing.Size(32, 32);
            this.evLineSpaceIncreaseBtn.TabIndex = 52;
            this.evLineSpaceIncreaseBtn.TabStop = false;
            this.evLineSpaceIncreaseBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.evLineSpaceIncreaseBtn_MouseClick);
            // 
            // evFontSizeIncreaseBtn
            // 
            this.evFontSizeIncreaseBtn.BackColor = System.Drawing.Color.Transparent;
            this.evFontSizeIncreaseBtn.BackgroundImage = global::BriviVik.Properties.Resources.Viewer_Plus;
            this.evFontSizeIncreaseBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.evFontSizeIncreaseBtn.Location = new System.Drawing.Point(267, 153);
            this.evFontSizeIncreaseBtn.Name = "evFontSizeIncreaseBtn";
            this.evFontSizeIncreaseBtn.Size = new System.Drawing.Size(32, 32);
            this.evFontSizeIncreaseBtn.TabIndex = 47;
            this.evFontSizeIncreaseBtn.TabStop = false;
            this.evFontSizeIncreaseBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.evFontSizeIncreaseBtn_MouseClick);
            // 
            // evLineSpaceDecreaseBtn
            // 
            this.evLineSpaceDecreaseBtn.BackColor = System.Drawing.Color.Transparent;
            this.evLineSpaceDecreaseBtn.BackgroundImage = global::BriviVik.Properties.Resources.Viewer_Minus;
            this.evLineSpaceDecreaseBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.evLineSpaceDecreaseBtn.Location = new System.Drawing.Point(143, 223);
            this.evLineSpaceDecreaseBtn.Name = "evLineSpaceDecreaseBtn";
            this.evLineSpaceDecreaseBtn.Size = new System.Drawing.Size(32, 32);
            this.evLineSpaceDecreaseBtn.TabIndex = 51;
            this.evLineSpaceDecreaseBtn.TabStop = false;
            this.evLineSpaceDecreaseBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.evLineSpaceDecreaseBtn_MouseClick);
            // 
            // evFontSizeDecreaseBtn
            // 
            this.evFontSizeDecreaseBtn.BackColor = System.Drawing.Color.Transparent;
            this.evFontSizeDecreaseBtn.BackgroundImage = global::BriviVik.Properties.Resources.Viewer_Minus;
            this.evFontSizeDecreaseBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.evFontSizeDecreaseBtn.Location = new System.Drawing.Point(143, 153);
            this.evFontSizeDecreaseBtn.Name = "evFontSizeDecreaseBtn";
            this.evFontSizeDecreaseBtn.Size = new System.Drawing.Size(32, 32);
            this.evFontSizeDecreaseBtn.TabIndex = 46;
            this.evFontSizeDecreaseBtn.TabStop = false;
            this.evFontSizeDecreaseBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.evFontSizeDecreaseBtn_MouseClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label3.Location = new System.Drawing.Point(36, 230);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 16);
            this.label3.TabIndex = 50;
            this.label3.Text = "줄간격";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label2.Location = new System.Drawing.Point(36, 160);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.TabIndex = 45;
            this.label2.Text = "글자크기";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.panel2.Location = new System.Drawing.Point(0, 130);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(388, 1);
            this.panel2.TabIndex = 43;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.Location = new System.Drawing.Point(36, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 44;
            this.label1.Text = "서체명";
            // 
            // PrefForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.ClientSize = new System.Drawing.Size(390, 560);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PrefForm";
            this.Text = "PrefForm";
            this.Load += new System.EventHandler(this.PrefForm_Load);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CloseBtn)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evContentMarginIncreaseBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evContentMarginDecreaseBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evLineSpaceIncreaseBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evFontSizeIncreaseBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evLineSpaceDecreaseBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evFontSizeDecreaseBtn)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox PrefFontFace;
        private System.Windows.Forms.Label evFontSizeValue;
        private System.Windows.Forms.Label evLineSpaceValue;
        private System.Windows.Forms.Label evContentMarginValue;
        private System.Windows.Forms.RadioButton radioBgColor_3;
        private System.Windows.Forms.RadioButton radioBgColor_5;
        private System.Windows.Forms.RadioButton radioBgColor_2;
        private System.Windows.Forms.RadioButton radioBgColor_1;
        private System.Windows.Forms.RadioButton radioBgColor_0;
        private System.Windows.Forms.RadioButton radioBgColor_4;
        private System.Windows.Forms.Button PrefBtnOk;
        private System.Windows.Forms.Button PrefBtnClose;
        private System.Windows.Forms.Button evFontFaceGothic;
        private System.Windows.Forms.Button evFontFaceMyoungJo;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox CloseBtn;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox evLineSpaceIncreaseBtn;
        private System.Windows.Forms.PictureBox evFontSizeIncreaseBtn;
        private System.Windows.Forms.PictureBox evLineSpaceDecreaseBtn;
        private System.Windows.Forms.PictureBox evFontSizeDecreaseBtn;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.PictureBox evContentMarginIncreaseBtn;
        private System.Windows.Forms.PictureBox evContentMarginDecreaseBtn;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel8;
    }
}
