/*
 * Builds and shows the two-row menu for a highlight on the page: a colour row with a
 * NoteColorPanel swatch, and a delete row with an icon. InitializeComponent places both rows at
 * fixed pixel positions with no font scaling. The rows sit at y 2 and 28 and end at 52, in a 150
 * by 56 control. The viewer form given to the constructor is told of every show and hide, so it
 * must be non-null before the menu's visibility changes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BriviVik.UI.ContextMenu;

namespace BriviVik.Viewer.ContextMenu
{
    /// <summary>
    /// Menu shown on a highlight: change its colour, delete it.
    /// </summary>
    public class HighlightContextMenu : ContextMenuContainers
    {
        /// <summary>
        /// 부모폼(EpubViewerForm) 정보를 저장
        /// </summary>
        private EpubViewerForm mParentForm;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The rows are public: EpubViewerForm wires their click and hover handlers.
        /// </summary>
        public System.Windows.Forms.Panel HighlightPanel;
        public NoteColorPanel HighlightColorPanel;
        public System.Windows.Forms.Label HighlightLabel;
        public System.Windows.Forms.Panel DelHighlightPanel;
        public System.Windows.Forms.Panel DelHighlightImgPanel;
        public System.Windows.Forms.Label DelHighlightLabel;

        public HighlightContextMenu(EpubViewerForm form)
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
            mParentForm.HighlightCtxMenuVisible(visible);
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
            this.HighlightPanel = new System.Windows.Forms.Panel();
            this.HighlightColorPanel = new NoteColorPanel();
            this.HighlightLabel = new System.Windows.Forms.Label();
            this.DelHighlightPanel = new System.Windows.Forms.Panel();
            this.DelHighlightImgPanel = new System.Windows.Forms.Panel();
            this.DelHighlightLabel = new System.Windows.Forms.Label();
            this.HighlightPanel.SuspendLayout();
            this.DelHighlightPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HighlightPanel
            // 
            this.HighlightPanel.BackColor = System.Drawing.Color.Transparent;
            this.HighlightPanel.Controls.Add(this.HighlightColorPanel);
            this.HighlightPanel.Controls.Add(this.HighlightLabel);
            this.HighlightPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HighlightPanel.Location = new System.Drawing.Point(2, 2);
            this.HighlightPanel.Name = "HighlightPanel";
            this.HighlightPanel.Size = new System.Drawing.Size(146, 24);
            this.HighlightPanel.TabIndex = 4;
            // 
            // HighlightColorPanel
            // 
            this.HighlightColorPanel.BackColor = System.Drawing.Color.Transparent;
            this.HighlightColorPanel.Location = new System.Drawing.Point(8, 4);
            this.HighlightColorPanel.Name = "HighlightColorPanel";
            this.HighlightColorPanel.Size = new System.Drawing.Size(16, 16);
            this.HighlightColorPanel.TabIndex = 0;
            // 
            // HighlightLabel
            // 
            this.HighlightLabel.AutoSize = true;
            this.HighlightLabel.Location = new System.Drawing.Point(32, 6);
            this.HighlightLabel.Name = "HighlightLabel";
            this.HighlightLabel.Size = new System.Drawing.Size(65, 12);
            this.HighlightLabel.TabIndex = 1;
            this.HighlightLabel.Text = "형광펜 색변경";
            this.HighlightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DelHighlightPanel
            // 
            this.DelHighlightPanel.BackColor = System.Drawing.Color.Transparent;
            this.DelHighlightPanel.Controls.Add(this.DelHighlightImgPanel);
            this.DelHighlightPanel.Controls.Add(this.DelHighlightLabel);
            this.DelHighlightPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DelHighlightPanel.Location = new System.Drawing.Point(2, 28);
            this.DelHighlightPanel.Name = "DelHighlightPanel";
            this.DelHighlightPanel.Size = new System.Drawing.Size(146, 24);
            this.DelHighlightPanel.TabIndex = 5;
            // 
            // DelHighlightImgPanel
            // 
            this.DelHighlightImgPanel.BackColor = System.Drawing.Color.Transparent;
            this.DelHighlightImgPanel.BackgroundImage = BriviVik.Properties.Resources.Viewer_Del;
            this.DelHighlightImgPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.DelHighlightImgPanel.Location = new System.Drawing.Point(8, 4);
            this.DelHighlightImgPanel.Name = "DelHighlightImgPanel";
            this.DelHighlightImgPanel.Size = new System.Drawing.Size(16, 16);
            this.DelHighlightImgPanel.TabIndex = 0;
            // 
            // DelHighlightLabel
            // 
            this.DelHighlightLabel.AutoSize = true;
            this.DelHighlightLabel.Location = new System.Drawing.Point(32, 6);
            this.DelHighlightLabel.Name = "DelHighlightLabel";
            this.DelHighlightLabel.Size = new System.Drawing.Size(65, 12);
            this.DelHighlightLabel.TabIndex = 1;
            this.DelHighlightLabel.Text = "형광펜 삭제";
            this.DelHighlightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // HighlightContextMenu
            // 
            // No font scaling: the drop-down that hosts the menu takes its size before Mono
            // would scale the rows to its larger default font, and would cut them off.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.HighlightPanel);
            this.Controls.Add(this.DelHighlightPanel);
            this.Name = "HighlightContextMenu";
            this.Size = new System.Drawing.Size(150, 56);
            this.HighlightPanel.ResumeLayout(false);
            this.HighlightPanel.PerformLayout();
            this.DelHighlightPanel.ResumeLayout(false);
            this.DelHighlightPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
