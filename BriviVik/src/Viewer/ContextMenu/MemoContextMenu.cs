/*
 * Builds and shows the three-row menu for a memo: edit, delete, and a colour row whose
 * NoteColorPanel swatch the viewer sets. InitializeComponent places the rows at y 2, 28 and 54
 * with fixed pixel positions and no font scaling. The last row ends at 78, in a 150 by 82 control.
 * Every show and hide is reported to the viewer form given to the constructor, so that form must
 * be non-null before the menu's visibility changes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BriviVik.UI.ContextMenu;

namespace BriviVik.Viewer.ContextMenu
{
    /// <summary>
    /// Menu shown on a memo: edit it, delete it, change its colour.
    /// </summary>
    public class MemoContextMenu : ContextMenuContainers
    {
        /// <summary>
        /// 부모폼(EpubViewerForm) 정보를 저장
        /// </summary>
        private EpubViewerForm mParentForm;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The rows are public: EpubViewerForm wires their click and hover handlers.
        /// </summary>
        public System.Windows.Forms.Panel EditMemoPanel;
        public System.Windows.Forms.Panel EditMemoImgPanel;
        public System.Windows.Forms.Label EditMemoLabel;
        public System.Windows.Forms.Panel DelMemoPanel;
        public System.Windows.Forms.Panel DelMemoImgPanel;
        public System.Windows.Forms.Label DelMemoLabel;
        public System.Windows.Forms.Panel MemoPanel;
        public NoteColorPanel MemoColorPanel;
        public System.Windows.Forms.Label MemoLabel;

        public MemoContextMenu(EpubViewerForm form)
        {
            // Controls are built before the form is stored, so mParentForm is still null while
            // InitializeComponent runs.
            InitializeComponent();

            this.mParentForm = form;
        }

        /// <summary>
        /// Every visibility change is passed on to the viewer, which blocks page turns while a menu is open.
        /// </summary>
        public override void notify_VisibleChanged(bool visible)
        {
            // Dereferences the stored form with no null check; a menu built with a null form
            // throws here.
            mParentForm.MemoCtxMenuVisible(visible);
        }

        #region " 기본 폼실행에 관한 메소드 "
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rows are 24 high, 26 apart; a divider adds 4.
        /// </summary>
        private void InitializeComponent()
        {
            this.EditMemoPanel = new System.Windows.Forms.Panel();
            this.EditMemoImgPanel = new System.Windows.Forms.Panel();
            this.EditMemoLabel = new System.Windows.Forms.Label();
            this.DelMemoPanel = new System.Windows.Forms.Panel();
            this.DelMemoImgPanel = new System.Windows.Forms.Panel();
            this.DelMemoLabel = new System.Windows.Forms.Label();
            this.MemoPanel = new System.Windows.Forms.Panel();
            this.MemoColorPanel = new NoteColorPanel();
            this.MemoLabel = new System.Windows.Forms.Label();
            this.EditMemoPanel.SuspendLayout();
            this.DelMemoPanel.SuspendLayout();
            this.MemoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // EditMemoPanel
            // 
            this.EditMemoPanel.BackColor = System.Drawing.Color.Transparent;
            this.EditMemoPanel.Controls.Add(this.EditMemoImgPanel);
            this.EditMemoPanel.Controls.Add(this.EditMemoLabel);
            this.EditMemoPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.EditMemoPanel.Location = new System.Drawing.Point(2, 2);
            this.EditMemoPanel.Name = "EditMemoPanel";
            this.EditMemoPanel.Size = new System.Drawing.Size(146, 24);
            this.EditMemoPanel.TabIndex = 4;
            // 
            // EditMemoImgPanel
            // 
            this.EditMemoImgPanel.BackColor = System.Drawing.Color.Transparent;
            this.EditMemoImgPanel.BackgroundImage = BriviVik.Properties.Resources.Viewer_Memo;
            this.EditMemoImgPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.EditMemoImgPanel.Location = new System.Drawing.Point(8, 4);
            this.EditMemoImgPanel.Name = "EditMemoImgPanel";
            this.EditMemoImgPanel.Size = new System.Drawing.Size(16, 16);
            this.EditMemoImgPanel.TabIndex = 0;
            // 
            // EditMemoLabel
            // 
            this.EditMemoLabel.AutoSize = true;
            this.EditMemoLabel.Location = new System.Drawing.Point(32, 6);
            this.EditMemoLabel.Name = "EditMemoLabel";
            this.EditMemoLabel.Size = new System.Drawing.Size(65, 12);
            this.EditMemoLabel.TabIndex = 1;
            this.EditMemoLabel.Text = "메모 수정";
            this.EditMemoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DelMemoPanel
            // 
            this.DelMemoPanel.BackColor = System.Drawing.Color.Transparent;
            this.DelMemoPanel.Controls.Add(this.DelMemoImgPanel);
            this.DelMemoPanel.Controls.Add(this.DelMemoLabel);
            this.DelMemoPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DelMemoPanel.Location = new System.Drawing.Point(2, 28);
            this.DelMemoPanel.Name = "DelMemoPanel";
            this.DelMemoPanel.Size = new System.Drawing.Size(146, 24);
            this.DelMemoPanel.TabIndex = 5;
            // 
            // DelMemoImgPanel
            // 
            this.DelMemoImgPanel.BackColor = System.Drawing.Color.Transparent;
            this.DelMemoImgPanel.BackgroundImage = BriviVik.Properties.Resources.Viewer_Del;
            this.DelMemoImgPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.DelMemoImgPanel.Location = new System.Drawing.Point(8, 4);
            this.DelMemoImgPanel.Name = "DelMemoImgPanel";
            this.DelMemoImgPanel.Size = new System.Drawing.Size(16, 16);
            this.DelMemoImgPanel.TabIndex = 0;
            // 
            // DelMemoLabel
            // 
            this.DelMemoLabel.AutoSize = true;
            this.DelMemoLabel.Location = new System.Drawing.Point(32, 6);
            this.DelMemoLabel.Name = "DelMemoLabel";
            this.DelMemoLabel.Size = new System.Drawing.Size(65, 12);
            this.DelMemoLabel.TabIndex = 1;
            this.DelMemoLabel.Text = "메모 삭제";
            this.DelMemoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MemoPanel
            // 
            this.MemoPanel.BackColor = System.Drawing.Color.Transparent;
            this.MemoPanel.Controls.Add(this.MemoColorPanel);
            this.MemoPanel.Controls.Add(this.MemoLabel);
            this.MemoPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MemoPanel.Location = new System.Drawing.Point(2, 54);
            this.MemoPanel.Name = "MemoPanel";
            this.MemoPanel.Size = new System.Drawing.Size(146, 24);
            this.MemoPanel.TabIndex = 6;
            // 
            // MemoColorPanel
            // 
            this.MemoColorPanel.BackColor = System.Drawing.Color.Transparent;
            this.MemoColorPanel.Location = new System.Drawing.Point(8, 4);
            this.MemoColorPanel.Name = "MemoColorPanel";
            this.MemoColorPanel.Size = new System.Drawing.Size(16, 16);
            this.MemoColorPanel.TabIndex = 0;
            // 
            // MemoLabel
            // 
            this.MemoLabel.AutoSize = true;
            this.MemoLabel.Location = new System.Drawing.Point(32, 6);
            this.MemoLabel.Name = "MemoLabel";
            this.MemoLabel.Size = new System.Drawing.Size(65, 12);
            this.MemoLabel.TabIndex = 1;
            this.MemoLabel.Text = "메모 색변경";
            this.MemoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MemoContextMenu
            // 
            // No font scaling: the drop-down that hosts the menu takes its size before Mono
            // would scale the rows to its larger default font, and would cut them off.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.EditMemoPanel);
            this.Controls.Add(this.DelMemoPanel);
            this.Controls.Add(this.MemoPanel);
            this.Name = "MemoContextMenu";
            this.Size = new System.Drawing.Size(150, 82);
            this.EditMemoPanel.ResumeLayout(false);
            this.EditMemoPanel.PerformLayout();
            this.DelMemoPanel.ResumeLayout(false);
            this.DelMemoPanel.PerformLayout();
            this.MemoPanel.ResumeLayout(false);
            this.MemoPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
