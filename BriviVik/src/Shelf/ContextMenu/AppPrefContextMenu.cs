/*
 * A drop-down of preference entries for the shelf popup: login, create and change the secret-shelf
 * password, program info and app update, each a panel holding a label, with 1-pixel grey lines
 * between groups. No click handlers are attached here; the panels and labels are public fields.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BriviVik.UI.ContextMenu;

namespace BriviVik.Shelf.ContextMenu
{
    /// <summary>
    /// 책장 팝업 폼의 Context Menu(메뉴)에 관한 UI
    /// </summary>
    public class AppPrefContextMenu : ContextMenuContainers
    {
        /// <summary>
        /// 책장 팝업폼에서 부모폼 정보를 저장
        /// </summary>
        private ShelfForm mParentForm;

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Panel LoginPanel;
        public System.Windows.Forms.Label LoginLabel;
        public System.Windows.Forms.Panel AppUpdatePanel;
        public System.Windows.Forms.Label AppUpdateLabel;
        public System.Windows.Forms.Panel panel7;
        public System.Windows.Forms.Panel VersionInfoPanel;
        public System.Windows.Forms.Label VersionInfoLabel;
        public System.Windows.Forms.Panel ChangeSecretPwdPanel;
        public System.Windows.Forms.Label ChangeSecretPwdLabel;
        public System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.Panel CreateSecretPwdPanel;
        public System.Windows.Forms.Label CreateSecretPwdLabel;

        /// <summary>
        /// 기본 생성자
        /// </summary>
        public AppPrefContextMenu() 
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// 오버로드 생성자 부모폼 및 ShelfForm정보 받아와 저장
        /// </summary>
        public AppPrefContextMenu(ShelfForm form)
        {
            InitializeComponent();

            this.mParentForm = form;
        }

        /// <summary>
        /// 부모폼의 AppPrefCtxMenuVisible 활성화
        /// </summary>
        public override void notify_VisibleChanged(bool visible)
        {
            // mParentForm is set only by the ShelfForm constructor, so a menu built with the
            // parameterless one has no form to tell.
            mParentForm.AppPrefCtxMenuVisible(visible);
        }

        #region " 기본 폼실행에 관한 메소드 "
        /// <summary>
        /// 폼 종료시 리소스 정리
        /// </summary>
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
            this.LoginPanel = new System.Windows.Forms.Panel();
            this.LoginLabel = new System.Windows.Forms.Label();
            this.AppUpdatePanel = new System.Windows.Forms.Panel();
            this.AppUpdateLabel = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.VersionInfoPanel = new System.Windows.Forms.Panel();
            this.VersionInfoLabel = new System.Windows.Forms.Label();
            this.ChangeSecretPwdPanel = new System.Windows.Forms.Panel();
            this.ChangeSecretPwdLabel = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.CreateSecretPwdPanel = new System.Windows.Forms.Panel();
            this.CreateSecretPwdLabel = new System.Windows.Forms.Label();
            this.LoginPanel.SuspendLayout();
            this.AppUpdatePanel.SuspendLayout();
            this.VersionInfoPanel.SuspendLayout();
            this.ChangeSecretPwdPanel.SuspendLayout();
            this.CreateSecretPwdPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // LoginPanel
            // 
            this.LoginPanel.BackColor = System.Drawing.Color.Transparent;
            this.LoginPanel.Controls.Add(this.LoginLabel);
            this.LoginPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LoginPanel.Location = new System.Drawing.Point(2, 2);
            this.LoginPanel.Name = "LoginPanel";
            this.LoginPanel.Size = new System.Drawing.Size(220, 24);
            this.LoginPanel.TabIndex = 4;
            // 
            // LoginLabel
            // 
            this.LoginLabel.AutoSize = true;
            this.LoginLabel.Location = new System.Drawing.Point(10, 6);
            this.LoginLabel.Name = "LoginLabel";
            this.LoginLabel.Size = new System.Drawing.Size(65, 12);
            this.LoginLabel.TabIndex = 1;
            this.LoginLabel.Text = "로그인하기";
            this.LoginLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AppUpdatePanel
            // 
            this.AppUpdatePanel.BackColor = System.Drawing.Color.Transparent;
            this.AppUpdatePanel.Controls.Add(this.AppUpdateLabel);
            this.AppUpdatePanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AppUpdatePanel.Location = new System.Drawing.Point(3, 113);
            this.AppUpdatePanel.Name = "AppUpdatePanel";
            this.AppUpdatePanel.Size = new System.Drawing.Size(220, 24);
            this.AppUpdatePanel.TabIndex = 5;
            // 
            // AppUpdateLabel
            // 
            this.AppUpdateLabel.AutoSize = true;
            this.AppUpdateLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AppUpdateLabel.Location = new System.Drawing.Point(10, 6);
            this.AppUpdateLabel.Name = "AppUpdateLabel";
            this.AppUpdateLabel.Size = new System.Drawing.Size(208, 12);
            this.AppUpdateLabel.TabIndex = 1;
            this.AppUpdateLabel.Text = "최신 버전 설치하기(Ver 10.10.10.103)";
            this.AppUpdateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.panel7.Location = new System.Drawing.Point(0, 30);
            this.panel7.Margin = new System.Windows.Forms.Padding(0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(224, 1);
            this.panel7.TabIndex = 45;
            // 
            // VersionInfoPanel
            // 
            this.VersionInfoPanel.BackColor = System.Drawing.Color.Transparent;
            this.VersionInfoPanel.Controls.Add(this.VersionInfoLabel);
            this.VersionInfoPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.VersionInfoPanel.Location = new System.Drawing.Point(3, 89);
            this.VersionInfoPanel.Name = "VersionInfoPanel";
            this.VersionInfoPanel.Size = new System.Drawing.Size(220, 24);
            this.VersionInfoPanel.TabIndex = 6;
            // 
            // VersionInfoLabel
            // 
            this.VersionInfoLabel.AutoSize = true;
            this.VersionInfoLabel.Location = new System.Drawing.Point(10, 6);
            this.VersionInfoLabel.Name = "VersionInfoLabel";
            this.VersionInfoLabel.Size = new System.Drawing.Size(133, 12);
            this.VersionInfoLabel.TabIndex = 1;
            this.VersionInfoLabel.Text = "리딩노트 프로그램 정보";
            this.VersionInfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ChangeSecretPwdPanel
            // 
            this.ChangeSecretPwdPanel.BackColor = System.Drawing.Color.Transparent;
            this.ChangeSecretPwdPanel.Controls.Add(this.ChangeSecretPwdLabel);
            this.ChangeSecretPwdPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ChangeSecretPwdPanel.Location = new System.Drawing.Point(2, 59);
            this.ChangeSecretPwdPanel.Name = "ChangeSecretPwdPanel";
            this.ChangeSecretPwdPanel.Size = new System.Drawing.Size(220, 24);
            this.ChangeSecretPwdPanel.TabIndex = 5;
            // 
            // ChangeSecretPwdLabel
            // 
            this.ChangeSecretPwdLabel.AutoSize = true;
            this.ChangeSecretPwdLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ChangeSecretPwdLabel.Location = new System.Drawing.Point(10, 6);
            this.ChangeSecretPwdLabel.Name = "ChangeSecretPwdLabel";
            this.ChangeSecretPwdLabel.Size = new System.Drawing.Size(133, 12);
            this.ChangeSecretPwdLabel.TabIndex = 1;
            this.ChangeSecretPwdLabel.Text = "비밀서재 보안번호 변경";
            this.ChangeSecretPwdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.panel2.Location = new System.Drawing.Point(0, 85);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(224, 1);
            this.panel2.TabIndex = 45;
            // 
            // CreateSecretPwdPanel
            // 
            this.CreateSecretPwdPanel.BackColor = System.Drawing.Color.Transparent;
            this.CreateSecretPwdPanel.Controls.Add(this.CreateSecretPwdLabel);
            this.CreateSecretPwdPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CreateSecretPwdPanel.Location = new System.Drawing.Point(2, 35);
            this.CreateSecretPwdPanel.Name = "CreateSecretPwdPanel";
            this.CreateSecretPwdPanel.Size = new System.Drawing.Size(220, 24);
            this.CreateSecretPwdPanel.TabIndex = 6;
            // 
            // CreateSecretPwdLabel
            // 
            this.CreateSecretPwdLabel.AutoSize = true;
            this.CreateSecretPwdLabel.Location = new System.Drawing.Point(10, 6);
            this.CreateSecretPwdLabel.Name = "CreateSecretPwdLabel";
            this.CreateSecretPwdLabel.Size = new System.Drawing.Size(133, 12);
            this.CreateSecretPwdLabel.TabIndex = 1;
            this.CreateSecretPwdLabel.Text = "비밀서재 보안번호 생성";
            this.CreateSecretPwdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AppPrefContextMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.CreateSecretPwdPanel);
            this.Controls.Add(this.VersionInfoPanel);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.ChangeSecretPwdPanel);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.AppUpdatePanel);
            this.Controls.Add(this.LoginPanel);
            this.Name = "AppPrefContextMenu";
            this.Size = new System.Drawing.Size(224, 142);
            this.LoginPanel.ResumeLayout(false);
            this.LoginPanel.PerformLayout();
            this.AppUpdatePanel.ResumeLayout(false);
            this.AppUpdatePanel.PerformLayout();
            this.VersionInfoPanel.ResumeLayout(false);
            this.VersionInfoPanel.PerformLayout();
            this.ChangeSecretPwdPanel.ResumeLayout(false);
            this.ChangeSecretPwdPanel.PerformLayout();
            this.CreateSecretPwdPanel.ResumeLayout(false);
            this.CreateSecretPwdPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
