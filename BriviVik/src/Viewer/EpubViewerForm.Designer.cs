using BriviVik.Html.Rendering;
using BriviVik.UI;
namespace BriviVik.Viewer
{
    partial class EpubViewerForm
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EpubViewerForm));
            this.SystemMenuPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.BkTitleLabel = new System.Windows.Forms.Label();
            this.TopMenuPanel_ViewerMenu = new System.Windows.Forms.Panel();
            this.BtnPref = new System.Windows.Forms.PictureBox();
            this.AnnotationBtn = new System.Windows.Forms.PictureBox();
            this.SearchBtn = new System.Windows.Forms.PictureBox();
            this.TocBtn = new System.Windows.Forms.PictureBox();
            this.SinglePageBtn = new System.Windows.Forms.PictureBox();
            this.MenuBarPanel_SystemMenu = new System.Windows.Forms.Panel();
            this.MenuWindowClose = new System.Windows.Forms.PictureBox();
            this.MenuWindowMaxmize = new System.Windows.Forms.PictureBox();
            this.MenuWindowHide = new System.Windows.Forms.PictureBox();
            this.contextMenuSelection = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuSelection_Highlight = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuSelection_Memo = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuSelection_Search = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuSelection_DicSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuHighlight = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuHighlight_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuMemo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuMemo_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuMemo_ShowMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.ResizePanel_RB = new System.Windows.Forms.Panel();
            this.ViewerPanel = new EpubView();
            this.BottomMenuPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.PageOrderIndexLabel = new System.Windows.Forms.Label();
            this.PageMoveTrackBar = new ColorSlider.ColorSlider();
            this.BkPanel_Right = new System.Windows.Forms.PictureBox();
            this.BkPanel_Left = new System.Windows.Forms.PictureBox();
            this.SystemMenuPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.TopMenuPanel_ViewerMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BtnPref)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnnotationBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TocBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SinglePageBtn)).BeginInit();
            this.MenuBarPanel_SystemMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MenuWindowClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MenuWindowMaxmize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MenuWindowHide)).BeginInit();
            this.contextMenuSelection.SuspendLayout();
            this.contextMenuHighlight.SuspendLayout();
            this.contextMenuMemo.SuspendLayout();
            this.ViewerPanel.SuspendLayout();
            this.BottomMenuPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BkPanel_Right)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BkPanel_Left)).BeginInit();
            this.SuspendLayout();
            // 
            // SystemMenuPanel
            // 
            this.SystemMenuPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(248)))), ((int)(((byte)(249)))));
            this.SystemMenuPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SystemMenuPanel.Controls.Add(this.pictureBox1);
            this.SystemMenuPanel.Controls.Add(this.BkTitleLabel);
            this.SystemMenuPanel.Controls.Add(this.TopMenuPanel_ViewerMenu);
            this.SystemMenuPanel.Controls.Add(this.MenuBarPanel_SystemMenu);
            this.SystemMenuPanel.Location = new System.Drawing.Point(2, 12);
            this.SystemMenuPanel.Name = "SystemMenuPanel";
            this.SystemMenuPanel.Size = new System.Drawing.Size(873, 82);
            this.SystemMenuPanel.TabIndex = 2;
            this.SystemMenuPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SystemMenuPanel_MouseDown);
            this.SystemMenuPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SystemMenuPanel_MouseMove);
            this.SystemMenuPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SystemMenuPanel_MouseUp);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::BriviVik.Properties.Resources.ic_launcher;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(10, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // BkTitleLabel
            // 
            this.BkTitleLabel.AutoSize = true;
            this.BkTitleLabel.Font = new System.Drawing.Font("굴림체", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.BkTitleLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.BkTitleLabel.Location = new System.Drawing.Point(40, 13);
            this.BkTitleLabel.Name = "BkTitleLabel";
            this.BkTitleLabel.Size = new System.Drawing.Size(70, 13);
            this.BkTitleLabel.TabIndex = 4;
            this.BkTitleLabel.Text = "도서 제목";
            // 
            // TopMenuPanel_ViewerMenu
            // 
            this.TopMenuPanel_ViewerMenu.BackColor = System.Drawing.Color.Transparent;
            this.TopMenuPanel_ViewerMenu.Controls.Add(this.BtnPref);
            this.TopMenuPanel_ViewerMenu.Controls.Add(this.AnnotationBtn);
            this.TopMenuPanel_ViewerMenu.Controls.Add(this.SearchBtn);
            this.TopMenuPanel_ViewerMenu.Controls.Add(this.TocBtn);
            this.TopMenuPanel_ViewerMenu.Controls.Add(this.SinglePageBtn);
            this.TopMenuPanel_ViewerMenu.Location = new System.Drawing.Point(302, 40);
            this.TopMenuPanel_ViewerMenu.Name = "TopMenuPanel_ViewerMenu";
            this.TopMenuPanel_ViewerMenu.Size = new System.Drawing.Size(439, 34);
            this.TopMenuPanel_ViewerMenu.TabIndex = 3;
            // 
            // BtnPref
            // 
            this.BtnPref.BackgroundImage = global::BriviVik.Properties.Resources.Viewer_BkStyleBtn;
            this.BtnPref.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnPref.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnPref.Location = new System.Drawing.Point(313, 0);
            this.BtnPref.Name = "BtnPref";
            this.BtnPref.Size = new System.Drawing.Size(86, 30);
            this.BtnPref.TabIndex = 11;
            this.BtnPref.TabStop = false;
            this.BtnPref.Click += new System.EventHandler(this.BtnPref_Click);
            // 
            // AnnotationBtn
            // 
            this.AnnotationBtn.BackgroundImage = global::BriviVik.Properties.Resources.Viewer_NoteBtn;
            this.AnnotationBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.AnnotationBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AnnotationBtn.Location = new System.Drawing.Point(240, 0);
            this.AnnotationBtn.Name = "AnnotationBtn";
            this.AnnotationBtn.Size = new System.Drawing.Size(63, 30);
            this.AnnotationBtn.TabIndex = 10;
            this.AnnotationBtn.TabStop = false;
            this.AnnotationBtn.Click += new System.EventHandler(this.AnnotationBtn_Click);
            // 
            // SearchBtn
            // 
            this.SearchBtn.BackgroundImage = global::BriviVik.Properties.Resources.Viewer_SearchBtn;
            this.SearchBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.SearchBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SearchBtn.Location = new System.Drawing.Point(170, 0);
            this.SearchBtn.Name = "SearchBtn";
            this.SearchBtn.Size = new System.Drawing.Size(60, 30);
            this.SearchBtn.TabIndex = 9;
            this.SearchBtn.TabStop = false;
            this.SearchBtn.Click += new System.EventHandler(this.SearchBtn_Click);
            // 
            // TocBtn
            // 
            this.TocBtn.BackgroundImage = global::BriviVik.Properties.Resources.Viewer_TocBtn;
            this.TocBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.TocBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TocBtn.Location = new System.Drawing.Point(100, 0);
            this.TocBtn.Name = "TocBtn";
            this.TocBtn.Size = new System.Drawing.Size(60, 30);
            this.TocBtn.TabIndex = 8;
            this.TocBtn.TabStop = false;
            this.TocBtn.Click += new System.EventHandler(this.TocBtn_Click);
            // 
            // SinglePageBtn
            // 
            this.SinglePageBtn.BackgroundImage = global::BriviVik.Properties.Resources.Viewer_DoublePgBtn;
            this.SinglePageBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.SinglePageBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SinglePageBtn.Location = new System.Drawing.Point(0, 0);
            this.SinglePageBtn.Name = "SinglePageBtn";
            this.SinglePageBtn.Size = new System.Drawing.Size(90, 30);
            this.SinglePageBtn.TabIndex = 7;
            this.SinglePageBtn.TabStop = false;
            this.SinglePageBtn.Click += new System.EventHandler(this.SinglePageBtn_Click);
            // 
            // MenuBarPanel_SystemMenu
            // 
            this.MenuBarPanel_SystemMenu.BackColor = System.Drawing.Color.Transparent;
            this.MenuBarPanel_SystemMenu.Controls.Add(this.MenuWindowClose);
            this.MenuBarPanel_SystemMenu.Controls.Add(this.MenuWindowMaxmize);
            this.MenuBarPanel_SystemMenu.Controls.Add(this.MenuWindowHide);
            this.MenuBarPanel_SystemMenu.Location = new System.Drawing.Point(766, 10);
            this.MenuBarPanel_SystemMenu.Name = "MenuBarPanel_SystemMenu";
            this.MenuBarPanel_SystemMenu.Size = new System.Drawing.Size(78, 23);
            this.MenuBarPanel_SystemMenu.TabIndex = 1;
            // 
            // MenuWindowClose
            // 
            this.MenuWindowClose.BackgroundImage = global::BriviVik.Properties.Resources.WindowViewerClose;
            this.MenuWindowClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.MenuWindowClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MenuWindowClose.Location = new System.Drawing.Point(52, 0);
            this.MenuWindowClose.Name = "MenuWindowClose";
            this.MenuWindowClose.Size = new System.Drawing.Size(16, 15);
            this.MenuWindowClose.TabIndex = 2;
            this.MenuWindowClose.TabStop = false;
            this.MenuWindowClose.Click += new System.EventHandler(this.MenuWindowClose_Click);
            // 
            // MenuWindowMaxmize
            // 
            this.MenuWindowMaxmize.BackgroundImage = global::BriviVik.Properties.Resources.WindowViewerMax;
            this.MenuWindowMaxmize.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.MenuWindowMaxmize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MenuWindowMaxmize.Location = new System.Drawing.Point(26, 0);
            this.MenuWindowMaxmize.Name = "MenuWindowMaxmize";
            this.MenuWindowMaxmize.Size = new System.Drawing.Size(16, 15);
            this.MenuWindowMaxmize.TabIndex = 1;
            this.MenuWindowMaxmize.TabStop = false;
            this.MenuWindowMaxmize.Click += new System.EventHandler(this.MenuWindowMaxmize_Click);
            // 
            // MenuWindowHide
            // 
            this.MenuWindowHide.BackgroundImage = global::BriviVik.Properties.Resources.WindowViewerHide;
            this.MenuWindowHide.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.MenuWindowHide.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MenuWindowHide.Location = new System.Drawing.Point(0, 0);
            this.MenuWindowHide.Name = "MenuWindowHide";
            this.MenuWindowHide.Size = new System.Drawing.Size(16, 15);
            this.MenuWindowHide.TabIndex = 0;
            this.MenuWindowHide.TabStop = false;
            this.MenuWindowHide.Click += new System.EventHandler(this.MenuWindowHide_Click);
            // 
            // contextMenuSelection
            // 
            this.contextMenuSelection.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuSelection_Highlight,
            this.contextMenuSelection_Memo,
            this.contextMenuSelection_Search,
            this.contextMenuSelection_DicSearch});
            this.contextMenuSelection.Name = "contextMenuSelection";
            this.contextMenuSelection.Size = new System.Drawing.Size(127, 92);
            this.contextMenuSelection.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuSelection_ItemClicked);
            this.contextMenuSelection.VisibleChanged += new System.EventHandler(this.contextMenuSelection_VisibleChanged);
            // 
            // contextMenuSelection_Highlight
            // 
            this.contextMenuSelection_Highlight.Name = "contextMenuSelection_Highlight";
            this.contextMenuSelection_Highlight.Size = new System.Drawing.Size(126, 22);
            this.contextMenuSelection_Highlight.Text = "형광펜";
            // 
            // contextMenuSelection_Memo
            // 
            this.contextMenuSelection_Memo.Name = "contextMenuSelection_Memo";
            this.contextMenuSelection_Memo.Size = new System.Drawing.Size(126, 22);
            this.contextMenuSelection_Memo.Text = "메모";
            // 
            // contextMenuSelection_Search
            // 
            this.contextMenuSelection_Search.Name = "contextMenuSelection_Search";
            this.contextMenuSelection_Search.Size = new System.Drawing.Size(126, 22);
            this.contextMenuSelection_Search.Text = "본문 검색";
            // 
            // contextMenuSelection_DicSearch
            // 
            this.contextMenuSelection_DicSearch.Name = "contextMenuSelection_DicSearch";
            this.contextMenuSelection_DicSearch.Size = new System.Drawing.Size(126, 22);
            this.contextMenuSelection_DicSearch.Text = "사전 검색";
            // 
            // contextMenuHighlight
            // 
            this.contextMenuHighlight.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuHighlight_Delete});
            this.contextMenuHighlight.Name = "contextMenuHighlight";
            this.contextMenuHighlight.Size = new System.Drawing.Size(139, 26);
            this.contextMenuHighlight.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuHighlight_ItemClicked);
            // 
            // contextMenuHighlight_Delete
            // 
            this.contextMenuHighlight_Delete.Name = "contextMenuHighlight_Delete";
            this.contextMenuHighlight_Delete.Size = new System.Drawing.Size(138, 22);
            this.contextMenuHighlight_Delete.Text = "형광펜 삭제";
            // 
            // contextMenuMemo
            // 
            this.contextMenuMemo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuMemo_Delete,
            this.contextMenuMemo_ShowMemo});
            this.contextMenuMemo.Name = "contextMenuMemo";
            this.contextMenuMemo.Size = new System.Drawing.Size(127, 48);
            this.contextMenuMemo.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuMemo_ItemClicked);
            // 
            // contextMenuMemo_Delete
            // 
            this.contextMenuMemo_Delete.Name = "contextMenuMemo_Delete";
            this.contextMenuMemo_Delete.Size = new System.Drawing.Size(126, 22);
            this.contextMenuMemo_Delete.Text = "메모 삭제";
            // 
            // contextMenuMemo_ShowMemo
            // 
            this.contextMenuMemo_ShowMemo.Name = "contextMenuMemo_ShowMemo";
            this.contextMenuMemo_ShowMemo.Size = new System.Drawing.Size(126, 22);
            this.contextMenuMemo_ShowMemo.Text = "메모 보기";
            // 
            // ResizePanel_RB
            // 
            this.ResizePanel_RB.BackColor = System.Drawing.Color.Black;
            this.ResizePanel_RB.Location = new System.Drawing.Point(973, 344);
            this.ResizePanel_RB.Name = "ResizePanel_RB";
            this.ResizePanel_RB.Size = new System.Drawing.Size(10, 10);
            this.ResizePanel_RB.TabIndex = 15;
            this.ResizePanel_RB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ResizePanel_RB_MouseDown);
            this.ResizePanel_RB.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ResizePanel_RB_MouseMove);
            this.ResizePanel_RB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ResizePanel_RB_MouseUp);
            this.ResizePanel_RB.MouseEnter += new System.EventHandler(this.ResizePanel_RB_MouseEnter);
            this.ResizePanel_RB.MouseLeave += new System.EventHandler(this.ResizePanel_RB_MouseLeave);
            // 
            // ViewerPanel
            // 
            this.ViewerPanel.BackColor = System.Drawing.Color.White;
            this.ViewerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ViewerPanel.Controls.Add(this.BottomMenuPanel);
            this.ViewerPanel.Controls.Add(this.BkPanel_Right);
            this.ViewerPanel.Controls.Add(this.BkPanel_Left);
            this.ViewerPanel.Location = new System.Drawing.Point(3, 44);
            this.ViewerPanel.Name = "ViewerPanel";
            this.ViewerPanel.Size = new System.Drawing.Size(964, 554);
            this.ViewerPanel.TabIndex = 1;
            this.ViewerPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ViewerPanel_MouseDown);
            this.ViewerPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ViewerPanel_MouseMove);
            this.ViewerPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ViewerPanel_MouseUp);
            // 
            // BottomMenuPanel
            // 
            this.BottomMenuPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(248)))), ((int)(((byte)(249)))));
            this.BottomMenuPanel.Controls.Add(this.panel1);
            this.BottomMenuPanel.Controls.Add(this.PageOrderIndexLabel);
            this.BottomMenuPanel.Controls.Add(this.PageMoveTrackBar);
            this.BottomMenuPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomMenuPanel.Location = new System.Drawing.Point(0, 472);
            this.BottomMenuPanel.Name = "BottomMenuPanel";
            this.BottomMenuPanel.Size = new System.Drawing.Size(962, 80);
            this.BottomMenuPanel.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gray;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(962, 1);
            this.panel1.TabIndex = 4;
            // 
            // PageOrderIndexLabel
            // 
            this.PageOrderIndexLabel.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.PageOrderIndexLabel.ForeColor = System.Drawing.Color.Gray;
            this.PageOrderIndexLabel.Location = new System.Drawing.Point(3, 12);
            this.PageOrderIndexLabel.Name = "PageOrderIndexLabel";
            this.PageOrderIndexLabel.Size = new System.Drawing.Size(866, 26);
            this.PageOrderIndexLabel.TabIndex = 3;
            this.PageOrderIndexLabel.Text = "40";
            this.PageOrderIndexLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PageMoveTrackBar
            // 
            this.PageMoveTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.PageMoveTrackBar.BarInnerColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(205)))), ((int)(((byte)(206)))));
            this.PageMoveTrackBar.BarPenColorBottom = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(205)))), ((int)(((byte)(206)))));
            this.PageMoveTrackBar.BarPenColorTop = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(205)))), ((int)(((byte)(206)))));
            this.PageMoveTrackBar.BorderRoundRectSize = new System.Drawing.Size(8, 8);
            this.PageMoveTrackBar.ElapsedInnerColor = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(144)))), ((int)(((byte)(145)))));
            this.PageMoveTrackBar.ElapsedPenColorBottom = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(144)))), ((int)(((byte)(145)))));
            this.PageMoveTrackBar.ElapsedPenColorTop = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(144)))), ((int)(((byte)(145)))));
            this.PageMoveTrackBar.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.PageMoveTrackBar.ForeColor = System.Drawing.Color.White;
            this.PageMoveTrackBar.LargeChange = ((uint)(5u));
            this.PageMoveTrackBar.Location = new System.Drawing.Point(20, 30);
            this.PageMoveTrackBar.Maximum = 102;
            this.PageMoveTrackBar.Minimum = 1;
            this.PageMoveTrackBar.Name = "PageMoveTrackBar";
            this.PageMoveTrackBar.ScaleDivisions = 20;
            this.PageMoveTrackBar.ScaleSubDivisions = 2;
            this.PageMoveTrackBar.ShowDivisionsText = true;
            this.PageMoveTrackBar.ShowSmallScale = true;
            this.PageMoveTrackBar.Size = new System.Drawing.Size(830, 48);
            this.PageMoveTrackBar.SmallChange = ((uint)(1u));
            this.PageMoveTrackBar.TabIndex = 1;
            this.PageMoveTrackBar.Text = "PageMoveTrackBar";
            this.PageMoveTrackBar.ThumbImage = global::BriviVik.Properties.Resources.BTN_Thumb_Blue;
            this.PageMoveTrackBar.ThumbInnerColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(56)))), ((int)(((byte)(152)))));
            this.PageMoveTrackBar.ThumbPenColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(56)))), ((int)(((byte)(152)))));
            this.PageMoveTrackBar.ThumbRoundRectSize = new System.Drawing.Size(18, 18);
            this.PageMoveTrackBar.ThumbSize = new System.Drawing.Size(18, 18);
            this.PageMoveTrackBar.TickAdd = 0F;
            this.PageMoveTrackBar.TickColor = System.Drawing.Color.White;
            this.PageMoveTrackBar.TickDivide = 0F;
            this.PageMoveTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.PageMoveTrackBar.Value = 102;
            this.PageMoveTrackBar.ValueChanged += new System.EventHandler(this.PageMoveTrackBar_ValueChanged_1);
            this.PageMoveTrackBar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PageMoveTrackBar_KeyDown);
            this.PageMoveTrackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PageMoveTrackBar_MouseUp);
            // 
            // BkPanel_Right
            // 
            this.BkPanel_Right.BackColor = System.Drawing.Color.Transparent;
            this.BkPanel_Right.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BkPanel_Right.Location = new System.Drawing.Point(83, 72);
            this.BkPanel_Right.Name = "BkPanel_Right";
            this.BkPanel_Right.Size = new System.Drawing.Size(55, 118);
            this.BkPanel_Right.TabIndex = 5;
            this.BkPanel_Right.TabStop = false;
            this.BkPanel_Right.Click += new System.EventHandler(this.BkPanel_Right_Click);
            // 
            // BkPanel_Left
            // 
            this.BkPanel_Left.BackColor = System.Drawing.Color.Transparent;
            this.BkPanel_Left.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BkPanel_Left.Location = new System.Drawing.Point(21, 72);
            this.BkPanel_Left.Name = "BkPanel_Left";
            this.BkPanel_Left.Size = new System.Drawing.Size(40, 90);
            this.BkPanel_Left.TabIndex = 5;
            this.BkPanel_Left.TabStop = false;
            this.BkPanel_Left.Click += new System.EventHandler(this.BkPanel_Left_Click);
            // 
            // EpubViewerForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ClientSize = new System.Drawing.Size(1004, 627);
            this.Controls.Add(this.ResizePanel_RB);
            this.Controls.Add(this.SystemMenuPanel);
            this.Controls.Add(this.ViewerPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EpubViewerForm";
            this.Text = "EpubViewerForm";
            this.Activated += new System.EventHandler(this.EpubViewerForm_Activated);
            this.Deactivate += new System.EventHandler(this.EpubViewerForm_Deactivate);
            this.Load += new System.EventHandler(this.EpubViewerForm_Load);
            this.BindingContextChanged += new System.EventHandler(this.EpubViewerForm_BindingContextChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EpubViewerForm_KeyDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EpubViewerForm_MouseDown);
            this.SystemMenuPanel.ResumeLayout(false);
            this.SystemMenuPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.TopMenuPanel_ViewerMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BtnPref)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnnotationBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TocBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SinglePageBtn)).EndInit();
            this.MenuBarPanel_SystemMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MenuWindowClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MenuWindowMaxmize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MenuWindowHide)).EndInit();
            this.contextMenuSelection.ResumeLayout(false);
            this.contextMenuHighlight.ResumeLayout(false);
            this.contextMenuMemo.ResumeLayout(false);
            this.ViewerPanel.ResumeLayout(false);
            this.BottomMenuPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BkPanel_Right)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BkPanel_Left)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel SystemMenuPanel;
        private System.Windows.Forms.Panel MenuBarPanel_SystemMenu;
        private System.Windows.Forms.PictureBox MenuWindowHide;
        private System.Windows.Forms.PictureBox MenuWindowClose;
        private System.Windows.Forms.PictureBox MenuWindowMaxmize;
        private EpubView ViewerPanel;
        private System.Windows.Forms.Panel TopMenuPanel_ViewerMenu;
        private System.Windows.Forms.Panel BottomMenuPanel;
        private ColorSlider.ColorSlider PageMoveTrackBar;
        private System.Windows.Forms.ContextMenuStrip contextMenuSelection;
        private System.Windows.Forms.ToolStripMenuItem contextMenuSelection_Highlight;
        private System.Windows.Forms.ToolStripMenuItem contextMenuSelection_Memo;
        private System.Windows.Forms.ToolStripMenuItem contextMenuSelection_Search;
        private System.Windows.Forms.ToolStripMenuItem contextMenuSelection_DicSearch;
        private System.Windows.Forms.PictureBox BkPanel_Right;
        private System.Windows.Forms.PictureBox BkPanel_Left;
        private System.Windows.Forms.ContextMenuStrip contextMenuHighlight;
        private System.Windows.Forms.ToolStripMenuItem contextMenuHighlight_Delete;
        private System.Windows.Forms.ContextMenuStrip contextMenuMemo;
        private System.Windows.Forms.ToolStripMenuItem contextMenuMemo_Delete;
        private System.Windows.Forms.ToolStripMenuItem contextMenuMemo_ShowMemo;
        private System.Windows.Forms.Panel ResizePanel_RB;
        private System.Windows.Forms.Label PageOrderIndexLabel;
        private System.Windows.Forms.PictureBox AnnotationBtn;
        private System.Windows.Forms.PictureBox SearchBtn;
        private System.Windows.Forms.PictureBox TocBtn;
        private System.Windows.Forms.PictureBox SinglePageBtn;
        private System.Windows.Forms.PictureBox BtnPref;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label BkTitleLabel;
        private System.Windows.Forms.Panel panel1;
    }
}
