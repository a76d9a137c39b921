/*
 * The selection menu's layout: four clickable rows of icon and label, highlight and memo above a
 * divider and the two searches below. The viewer wires the rows' events, and the hosting drop-down
 * reports each show and hide here, which is passed on to the viewer.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BriviVik.UI.ContextMenu;

namespace BriviVik.Viewer.ContextMenu
{
    /// <summary>
    /// Menu shown on a text selection: highlight, memo, search in the book, search in the dictionary.
    /// </summary>
    public class BaseContextMenu : ContextMenuContainers
    {
        /// <summary>
        /// 부모폼(EpubViewerForm) 정보를 저장
        /// </summary>
        private EpubViewerForm mParentForm;

        /// <summary>
        /// InitializeComponent leaves this null, so Dispose's null check skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The rows are public: EpubViewerForm wires their click and hover handlers.
        /// </summary>
        public System.Windows.Forms.Panel HighlightPanel;
        public NoteColorPanel HighlightColorPanel;
        public System.Windows.Forms.Label HighlightLabel;
        public System.Windows.Forms.Panel MemoPanel;
        public NoteColorPanel MemoColorPanel;
        public System.Windows.Forms.Label MemoLabel;
        /// <summary>
        /// The divider at y 55 sits between the memo row (28 to 52) and the book search row at 58;
        /// the last row ends at 84 + 24 = 108, inside the 112-high menu.
        /// </summary>
        public System.Windows.Forms.Panel divider2;
        public System.Windows.Forms.Panel SearchOnBkPanel;
        public System.Windows.Forms.Panel SearchOnBkImgPanel;
        public System.Windows.Forms.Label SearchOnBkLabel;
        public System.Windows.Forms.Panel SearchOnDicPanel;
        public System.Windows.Forms.Panel SearchOnDicImgPanel;
        public System.Windows.Forms.Label SearchOnDicLabel;

        /// <summary>
        /// form must not be null, because every visibility change of the menu calls into it.
        /// </summary>
        public BaseContextMenu(EpubViewerForm form)
        {
            InitializeComponent();

            this.mParentForm = form;
        }

        /// <summary>
        /// Every visibility change is passed on to the viewer, which blocks page turns while a menu is open.
        /// </summary>
        public override void notify_VisibleChanged(bool visible)
        {
            mParentForm.BaseCtxMenuVisible(visible);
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
            this.MemoPanel = new System.Windows.Forms.Panel();
            this.MemoColorPanel = new NoteColorPanel();
            this.MemoLabel = new System.Windows.Forms.Label();
            this.divider2 = new System.Windows.Forms.Panel();
            this.SearchOnBkPanel = new System.Windows.Forms.Panel();
            this.SearchOnBkImgPanel = new System.Windows.Forms.Panel();
            this.SearchOnBkLabel = new System.Windows.Forms.Label();
            this.SearchOnDicPanel = new System.Windows.Forms.Panel();
            this.SearchOnDicImgPanel = new System.Windows.Forms.Panel();
            this.SearchOnDicLabel = new System.Windows.Forms.Label();
            this.HighlightPanel.SuspendLayout();
            this.MemoPanel.SuspendLayout();
            this.SearchOnBkPanel.SuspendLayout();
            this.SearchOnDicPanel.SuspendLayout();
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
            this.HighlightLabel.Text = "형광펜";
            this.HighlightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MemoPanel
            // 
            this.MemoPanel.BackColor = System.Drawing.Color.Transparent;
            this.MemoPanel.Controls.Add(this.MemoColorPanel);
            this.MemoPanel.Controls.Add(this.MemoLabel);
            this.MemoPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MemoPanel.Location = new System.Drawing.Point(2, 28);
            this.MemoPanel.Name = "MemoPanel";
            this.MemoPanel.Size = new System.Drawing.Size(146, 24);
            this.MemoPanel.TabIndex = 5;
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
            this.MemoLabel.Text = "메모";
            this.MemoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // divider2
            // 
            this.divider2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.divider2.Location = new System.Drawing.Point(0, 55);
            this.divider2.Margin = new System.Windows.Forms.Padding(0);
            this.divider2.Name = "divider2";
            this.divider2.Size = new System.Drawing.Size(150, 1);
            this.divider2.TabIndex = 45;
            // 
            // SearchOnBkPanel
            // 
            this.SearchOnBkPanel.BackColor = System.Drawing.Color.Transparent;
            this.SearchOnBkPanel.Controls.Add(this.SearchOnBkImgPanel);
            this.SearchOnBkPanel.Controls.Add(this.SearchOnBkLabel);
            this.SearchOnBkPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SearchOnBkPanel.Location = new System.Drawing.Point(2, 58);
            this.SearchOnBkPanel.Name = "SearchOnBkPanel";
            this.SearchOnBkPanel.Size = new System.Drawing.Size(146, 24);
            this.SearchOnBkPanel.TabIndex = 6;
            // 
            // SearchOnBkImgPanel
            // 
            this.SearchOnBkImgPanel.BackColor = System.Drawing.Color.Transparent;
            this.SearchOnBkImgPanel.BackgroundImage = BriviVik.Properties.Resources.Viewer_Search;
            this.SearchOnBkImgPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.SearchOnBkImgPanel.Location = new System.Drawing.Point(8, 4);
            this.SearchOnBkImgPanel.Name = "SearchOnBkImgPanel";
            this.SearchOnBkImgPanel.Size = new System.Drawing.Size(16, 16);
            this.SearchOnBkImgPanel.TabIndex = 0;
            // 
            // SearchOnBkLabel
            // 
            this.SearchOnBkLabel.AutoSize = true;
            this.SearchOnBkLabel.Location = new System.Drawing.Point(32, 6);
            this.SearchOnBkLabel.Name = "SearchOnBkLabel";
            this.SearchOnBkLabel.Size = new System.Drawing.Size(65, 12);
            this.SearchOnBkLabel.TabIndex = 1;
            this.SearchOnBkLabel.Text = "본문 검색";
            this.SearchOnBkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SearchOnDicPanel
            // 
            this.SearchOnDicPanel.BackColor = System.Drawing.Color.Transparent;
            this.SearchOnDicPanel.Controls.Add(this.SearchOnDicImgPanel);
            this.SearchOnDicPanel.Controls.Add(this.SearchOnDicLabel);
            this.SearchOnDicPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SearchOnDicPanel.Location = new System.Drawing.Point(2, 84);
            this.SearchOnDicPanel.Name = "SearchOnDicPanel";
            this.SearchOnDicPanel.Size = new System.Drawing.Size(146, 24);
            this.SearchOnDicPanel.TabIndex = 7;
            // 
            // SearchOnDicImgPanel
            // 
            this.SearchOnDicImgPanel.BackColor = System.Drawing.Color.Transparent;
            this.SearchOnDicImgPanel.BackgroundImage = BriviVik.Properties.Resources.Shelf_Search;
            this.SearchOnDicImgPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.SearchOnDicImgPanel.Location = new System.Drawing.Point(8, 4);
            this.SearchOnDicImgPanel.Name = "SearchOnDicImgPanel";
            this.SearchOnDicImgPanel.Size = new System.Drawing.Size(16, 16);
            this.SearchOnDicImgPanel.TabIndex = 0;
            // 
            // SearchOnDicLabel
            // 
            this.SearchOnDicLabel.AutoSize = true;
            this.SearchOnDicLabel.Location = new System.Drawing.Point(32, 6);
            this.SearchOnDicLabel.Name = "SearchOnDicLabel";
            this.SearchOnDicLabel.Size = new System.Drawing.Size(65, 12);
            this.SearchOnDicLabel.TabIndex = 1;
            this.SearchOnDicLabel.Text = "사전 검색";
            this.SearchOnDicLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BaseContextMenu
            // 
            // No font scaling: the drop-down that hosts the menu takes its size before Mono
            // would scale the rows to its larger default font, and would cut them off.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.HighlightPanel);
            this.Controls.Add(this.MemoPanel);
            this.Controls.Add(this.divider2);
            this.Controls.Add(this.SearchOnBkPanel);
            this.Controls.Add(this.SearchOnDicPanel);
            this.Name = "BaseContextMenu";
            this.Size = new System.Drawing.Size(150, 112);
            this.HighlightPanel.ResumeLayout(false);
            this.HighlightPanel.PerformLayout();
            this.MemoPanel.ResumeLayout(false);
            this.MemoPanel.PerformLayout();
            this.SearchOnBkPanel.ResumeLayout(false);
            this.SearchOnBkPanel.PerformLayout();
            this.SearchOnDicPanel.ResumeLayout(false);
            this.SearchOnDicPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
