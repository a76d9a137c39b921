/*
 * A borderless sign-in dialog that reports its outcome to the caller through mResultCode and
 * IsAppExit. On load it places itself at the centre of the screen (parameterless constructor) or
 * of a parent rectangle (four-int constructor), then calls BizMgr.autoLogin and closes at once if
 * ReaderManager already holds a real user id. Otherwise the user enters credentials and presses
 * the button or Return, which runs loginAction: it rejects empty trimmed fields, calls login, and
 * closes only on success. login branches on the configured service app type and passes the
 * auto-login toggle, flipped by either the check image or its label, on to BizMgr.login.
 */
using BriviVik.Mgmt;
using BriviVik.Mgmt.Shelf;
using BriviVik.Protocol;
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace BriviVik.Login
{
    public class LoginForm : Form
    {
        public string Id { get; set; }
        public string Pwd { get; set; }
        /// <summary>
        /// Stays RC_InitCode_Succ unless the close icon sets the exit code, so the close after
        /// auto-login on load also reads as success.
        /// </summary>
        public EM_ResultCode mResultCode = EM_ResultCode.RC_InitCode_Succ;

        private ReaderManager ReaderMgr;
        private ShelfManager ShelfMgr;
        /// <summary>
        /// Only the parameterless constructor sets this; the four-int constructor leaves it false,
        /// which makes Load centre on the parent rectangle instead.
        /// </summary>
        private bool IsFirstRun;
        public bool IsAppExit;
        /// <summary>
        /// Starts false, matching the Ctrl_Check_Off image that InitializeComponent assigns.
        /// </summary>
        private bool IsCheckedAutologin;

        /// <summary>
        /// The parent rectangle is set only by the second constructor and is read only when
        /// IsFirstRun is false.
        /// </summary>
        private int mParentX = 0;
        private int mParentY = 0;
        private int mParentW = 0;
        private int mParentH = 0;

        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox1;
        private TextBox edtPwd;
        private TextBox edtId;
        private Panel panel1;
        private Button btnLogin;
        private Label RegUserBtn;
        private Label label2;
        private Label label1;
        private Panel SystemMenuPanel;
        private PictureBox MenuWindowClose;
        private Label label5;
        private Label chkBoxPersistLoginLabel;
        private PictureBox chkBoxPersistLoginBtn;

        public LoginForm()
        {
            InitializeComponent();

            IsFirstRun = true;
        }

        public LoginForm(int nParentX, int nParentY, int nParentW, int nParentH)
        {
            InitializeComponent();

            mParentX = nParentX;
            mParentY = nParentY;
            mParentW = nParentW;
            mParentH = nParentH;
        }

        private void LoginForm_Load(object sender, EventArgs e)
        {
            ReaderMgr = ReaderManager.getInstance();
            ShelfMgr = ShelfManager.getInstance();

            int _formX = 0;
            int _formY = 0;

            // 화면 중앙에 배치
            if (IsFirstRun)
            {
                // The screen is chosen by the form's current top-left corner; e.g. a 1920-wide
                // screen and a 320-wide form give x = (1920 - 320) / 2 = 800.
                Screen currScreen = Screen.FromPoint(new Point(Left, Top));
                _formX = (currScreen.Bounds.Width - Width) / 2;

                
                _formY = (currScreen.Bounds.Height - Height) / 2;
              

            }
            // 부모폼 에 중앙에 배치
            else
            {
                // E.g. parent at x 100, width 1000, form width 320: 100 + (1000 - 320) / 2 = 440;
                // a parent narrower than the form gives a negative offset.
                _formX = mParentX + (mParentW - Width) / 2;
                _formY = mParentY + (mParentH - Height) / 2;
              
            }
            Location = new Point(_formX, _formY);

            // A stored id that is neither the unknown-owner placeholder nor empty counts as a
            // saved session, so autoLogin gets true and the form closes before being used;
            // otherwise autoLogin gets false and the form stays open.
            if (!ReaderMgr.getUserId().Equals(ConfigValue.UnknownOwnerId) && !ReaderMgr.getUserId().Equals(""))
            {
                BizMgr.autoLogin(null, ReaderMgr, ShelfMgr, true, ReaderMgr.getUserId(), ReaderMgr.getUserNick(), ReaderMgr.getUserLoginSveType());
                Close();
            }
            else
            {
                BizMgr.autoLogin(null, ReaderMgr, ShelfMgr, false, ReaderMgr.getUserId(), ReaderMgr.getUserNick(), ReaderMgr.getUserLoginSveType());
            }
        }

        //로그인
        private void btnLogin_Click(object sender, EventArgs e)
        {
            loginAction();
        }

        //윈도우창 닫기
        private void MenuWindowClose_Click(object sender, EventArgs e)
        {
            // The close button is no sign-in: the exit code tells the caller so.
            IsAppExit = true;
            setResult(EM_ResultCode.RC_NotifyCode_ExitCode);
            Close();
        }

        //리턴값 세팅
        private void setResult(EM_ResultCode emResultCode)
        {
            mResultCode = emResultCode;
        }

        //로그인
        private void loginAction()
        {
            // Trimming means whitespace-only input is treated as empty; the public Id and Pwd keep
            // the trimmed values.
            Id = edtId.Text.Trim();
            Pwd = edtPwd.Text.Trim();

            if (Id.Equals(""))
            {
                MessageBox.Show("아이디를 입력하세요", "로그인");
                return;
            }

            if (Pwd.Equals(""))
            {
                MessageBox.Show("비밀번호를 입력하세요", "로그인");
                return;
            }

            StringBuilder sbResultMsg = new StringBuilder();

            if (login(sbResultMsg))
            {
                // Only success sets the result and closes; on failure the form stays open for
                // another try.
                setResult(EM_ResultCode.RC_InitCode_Succ);
                Close();
            }
            else
            {
                MessageBox.Show("아이디 또는 비밀번호가 잘못되었습니다.", "로그인");
            }
        }

        //로그인 동작
        private bool login(System.Text.StringBuilder sbResultMsg)
        {
            // With ByUser, credentials are checked by LoginPrcl.action, and the auto-login choice
            // becomes the fourth argument to BizMgr.login; any other type falls through to false
            // and shows the wrong-credentials message.
            if (ConfigValue.getServiceAppType() == EmServiceAppType.ByUser)
            {
                LoginPrcl prcl = new LoginPrcl();

                if (prcl.action(sbResultMsg, Id, Pwd))
                {
                    if (IsCheckedAutologin)
                    {
                        BizMgr.login(null, ReaderMgr, ShelfMgr, true, Id, "", EmLoginSvcType.Evneren);
                    }
                    else
                    {
                        BizMgr.login(null, ReaderMgr, ShelfMgr, false, Id, "", EmLoginSvcType.Evneren);
                    }

                    return true;
                }
            }
            else if (ConfigValue.getServiceAppType() == EmServiceAppType.ByInternalTest) // 사내 테스트 용도	
            {
                // ByInternalTest skips the credential check and accepts any non-empty id and
                // password.
                BizMgr.login(null, ReaderMgr, ShelfMgr, false, Id, "", EmLoginSvcType.Evneren);
                return true;
            }

            return false;
        }

        //회원가입
        private void RegUserBtn_MouseClick(object sender, MouseEventArgs e)
        {
            System.Diagnostics.Process.Start("iexplore", NetPath.RegUserDirectUrl);
        }

        private void chkBoxPersistLoginBtn_MouseClick(object sender, MouseEventArgs e)
        {
            setPersistLogin();
        }

        private void chkBoxPersistLoginLabel_MouseClick(object sender, MouseEventArgs e)
        {
            setPersistLogin();
        }

        /// <summary>
        /// Both the image and the label route here, so a click on either flips the flag and swaps
        /// the image to match.
        /// </summary>
        private void setPersistLogin()
        {
            IsCheckedAutologin = !IsCheckedAutologin;

            if (IsCheckedAutologin)
            {
                chkBoxPersistLoginBtn.BackgroundImage = Properties.Resources.Ctrl_Check_On;
            }
            else
            {
                chkBoxPersistLoginBtn.BackgroundImage = Properties.Resources.Ctrl_Check_Off;
            }
        }

        /// <summary>
        /// Return submits only from the password box; the id box has no key handler.
        /// </summary>
        private void edtPwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Return == e.KeyCode)
            {
                loginAction();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// With FormBorderStyle None, SystemMenuPanel acts as the title strip, and its
        /// MenuWindowClose icon is wired to MenuWindowClose_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            edtPwd = new TextBox();
            edtId = new TextBox();
            panel1 = new Panel();
            chkBoxPersistLoginLabel = new Label();
            chkBoxPersistLoginBtn = new PictureBox();
            btnLogin = new Button();
            RegUserBtn = new Label();
            label2 = new Label();
            label1 = new Label();
            pictureBox1 = new PictureBox();
            SystemMenuPanel = new Panel();
            label5 = new Label();
            MenuWindowClose = new PictureBox();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chkBoxPersistLoginBtn).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SystemMenuPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)MenuWindowClose).BeginInit();
            SuspendLayout();
            // 
            // edtPwd
            // 
            edtPwd.BorderStyle = BorderStyle.FixedSingle;
            edtPwd.Font = new Font("굴림", 12F, FontStyle.Regular, GraphicsUnit.Point, 129);
            edtPwd.Location = new Point(129, 197);
            edtPwd.Name = "edtPwd";
            edtPwd.PasswordChar = '*';
            edtPwd.Size = new Size(141, 26);
            edtPwd.TabIndex = 7;
            edtPwd.KeyDown += new KeyEventHandler(edtPwd_KeyDown);
            // 
            // edtId
            // 
            edtId.BorderStyle = BorderStyle.FixedSingle;
            edtId.Font = new Font("굴림", 12F, FontStyle.Regular, GraphicsUnit.Point, 129);
            edtId.Location = new Point(129, 165);
            edtId.Name = "edtId";
            edtId.Size = new Size(141, 26);
            edtId.TabIndex = 6;
            edtId.WordWrap = false;
            // 
            // panel1
            // 
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(chkBoxPersistLoginLabel);
            panel1.Controls.Add(chkBoxPersistLoginBtn);
            panel1.Controls.Add(btnLogin);
            panel1.Controls.Add(RegUserBtn);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(edtPwd);
            panel1.Controls.Add(pictureBox1);
            panel1.Controls.Add(edtId);
            panel1.Location = new Point(0, 26);
            panel1.Name = "panel1";
            panel1.Size = new Size(320, 364);
            panel1.TabIndex = 8;
            // 
            // chkBoxPersistLoginLabel
            // 
            chkBoxPersistLoginLabel.AutoSize = true;
            chkBoxPersistLoginLabel.Font = new Font("굴림", 12F, FontStyle.Regular, GraphicsUnit.Point, 129);
            chkBoxPersistLoginLabel.ForeColor = Color.FromArgb(112, 112, 112);
            chkBoxPersistLoginLabel.Location = new Point(72, 244);
            chkBoxPersistLoginLabel.Name = "chkBoxPersistLoginLabel";
            chkBoxPersistLoginLabel.Size = new Size(93, 16);
            chkBoxPersistLoginLabel.TabIndex = 13;
            chkBoxPersistLoginLabel.Text = "자동 로그인";
            chkBoxPersistLoginLabel.MouseClick += new MouseEventHandler(chkBoxPersistLoginLabel_MouseClick);
            // 
            // chkBoxPersistLoginBtn
            // 
            chkBoxPersistLoginBtn.BackColor = Color.Transparent;
            chkBoxPersistLoginBtn.BackgroundImage = Properties.Resources.Ctrl_Check_Off;
            chkBoxPersistLoginBtn.BackgroundImageLayout = ImageLayout.Stretch;
            chkBoxPersistLoginBtn.Cursor = Cursors.Hand;
            chkBoxPersistLoginBtn.Location = new Point(50, 244);
            chkBoxPersistLoginBtn.Name = "chkBoxPersistLoginBtn";
            chkBoxPersistLoginBtn.Size = new Size(16, 16);
            chkBoxPersistLoginBtn.TabIndex = 12;
            chkBoxPersistLoginBtn.TabStop = false;
            chkBoxPersistLoginBtn.MouseClick += new MouseEventHandler(chkBoxPersistLoginBtn_MouseClick);
            // 
            // btnLogin
            // 
            btnLogin.BackColor = Color.FromArgb(109, 88, 173);
            btnLogin.Cursor = Cursors.Hand;
            btnLogin.FlatStyle = FlatStyle.Flat;
            btnLogin.Font = new Font("굴림", 12F, FontStyle.Bold, GraphicsUnit.Point, 129);
            btnLogin.ForeColor = Color.White;
            btnLogin.Location = new Point(50, 288);
            btnLogin.Name = "btnLogin";
            btnLogin.Size = new Size(220, 35);
            btnLogin.TabIndex = 9;
            btnLogin.Text = "로그인";
            btnLogin.UseVisualStyleBackColor = false;
            btnLogin.Click += new EventHandler(btnLogin_Click);
            // 
            // RegUserBtn
            // 
            RegUserBtn.AutoSize = true;
            RegUserBtn.Cursor = Cursors.Hand;
            RegUserBtn.Font = new Font("굴림", 12F, FontStyle.Regular, GraphicsUnit.Point, 129);
            RegUserBtn.ForeColor = Color.FromArgb(112, 112, 112);
            RegUserBtn.Location = new Point(198, 244);
            RegUserBtn.Name = "RegUserBtn";
            RegUserBtn.Size = new Size(72, 16);
            RegUserBtn.TabIndex = 11;
            RegUserBtn.Text = "회원가입";
            RegUserBtn.MouseClick += new MouseEventHandler(RegUserBtn_MouseClick);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("굴림", 12F, FontStyle.Regular, GraphicsUnit.Point, 129);
            label2.Location = new Point(47, 203);
            label2.Name = "label2";
            label2.Size = new Size(72, 16);
            label2.TabIndex = 9;
            label2.Text = "비밀번호";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("굴림", 12F, FontStyle.Regular, GraphicsUnit.Point, 129);
            label1.Location = new Point(47, 173);
            label1.Name = "label1";
            label1.Size = new Size(76, 16);
            label1.TabIndex = 8;
            label1.Text = "아  이  디";
            // 
            // pictureBox1
            // 
            pictureBox1.BackgroundImage = Properties.Resources.Logo;
            pictureBox1.Location = new Point(50, 66);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(220, 44);
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // SystemMenuPanel
            // 
            SystemMenuPanel.BackColor = Color.White;
            SystemMenuPanel.BorderStyle = BorderStyle.FixedSingle;
            SystemMenuPanel.Controls.Add(label5);
            SystemMenuPanel.Controls.Add(MenuWindowClose);
            SystemMenuPanel.Location = new Point(0, 1);
            SystemMenuPanel.Name = "SystemMenuPanel";
            SystemMenuPanel.Size = new Size(320, 26);
            SystemMenuPanel.TabIndex = 9;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.ForeColor = Color.FromArgb(112, 112, 112);
            label5.Location = new Point(6, 7);
            label5.Name = "label5";
            label5.Size = new Size(103, 12);
            label5.TabIndex = 3;
            label5.Text = "로그인 - fenvoria";
            // 
            // MenuWindowClose
            // 
            MenuWindowClose.BackgroundImage = Properties.Resources.WindowCloseIcon;
            MenuWindowClose.Location = new Point(297, 5);
            MenuWindowClose.Name = "MenuWindowClose";
            MenuWindowClose.Size = new Size(16, 15);
            MenuWindowClose.TabIndex = 2;
            MenuWindowClose.TabStop = false;
            MenuWindowClose.Click += new EventHandler(MenuWindowClose_Click);
            // 
            // LoginForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            ClientSize = new Size(320, 390);
            Controls.Add(SystemMenuPanel);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.None;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "LoginForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "  로그인-fenvoria";
            Load += new EventHandler(LoginForm_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)chkBoxPersistLoginBtn).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            SystemMenuPanel.ResumeLayout(false);
            SystemMenuPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)MenuWindowClose).EndInit();
            ResumeLayout(false);
        }
    }
}
