namespace BriviVik.Shelf {
    partial class ShelfForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShelfForm));
            this.MenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItem_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.FormFrame = new BriviVik.UI.BackPanel();
            this.AdViewLat = new System.Windows.Forms.Panel();
            this.rmChoicePanel = new System.Windows.Forms.Panel();
            this.rmTodayLabel2 = new System.Windows.Forms.Label();
            this.romanOfferPanel = new System.Windows.Forms.Panel();
            this.rmTodayLabel1 = new System.Windows.Forms.Label();
            this.rmOfferLabel = new System.Windows.Forms.Label();
            this.bannerTopPanel = new System.Windows.Forms.Panel();
            this.rmNewPanel = new System.Windows.Forms.Panel();
            this.rmNewLabel2 = new System.Windows.Forms.Label();
            this.rmNewLabel1 = new System.Windows.Forms.Label();
            this.ShelfListFrameBorderLat = new System.Windows.Forms.Panel();
            this.ShelfListFrameLat = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ShelfListLat = new System.Windows.Forms.FlowLayoutPanel();
            this.AddShelfItemBtn = new System.Windows.Forms.Label();
            this.BookViewLat = new BookViewLatPanel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.NaviLat = new System.Windows.Forms.Panel();
            this.Navigation = new System.Windows.Forms.Panel();
            this.ResizePanel_RB = new System.Windows.Forms.Panel();
            this.SubMenuPanel_PubInfo = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.SubMenuPanel_BuyList = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.BuylistNormalModeMenuLat = new System.Windows.Forms.Panel();
            this.BuylistSortBkTitleBtn = new System.Windows.Forms.Label();
            this.BuylistSortAuthorBtn = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.SearchBkCloseBtn_BuyList = new System.Windows.Forms.PictureBox();
            this.SearchBkBtn_BuyList = new System.Windows.Forms.PictureBox();
            this.SearchBkCtrl_BuyList = new System.Windows.Forms.TextBox();
            this.BuylistSortBuyBtn = new System.Windows.Forms.Label();
            this.BuylistBuytypeBtn_Lending = new System.Windows.Forms.Label();
            this.BuylistBuytypeBtn_Buy = new System.Windows.Forms.Label();
            this.BuylistBuytypeBtn_All = new System.Windows.Forms.Label();
            this.SynchBtn_BuyList = new System.Windows.Forms.PictureBox();
            this.SubMenuPanel_Shelf = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.ShelfNormalModeMenuLat = new System.Windows.Forms.Panel();
            this.SortBkTitleBtn = new System.Windows.Forms.Label();
            this.SortAuthorBtn = new System.Windows.Forms.Label();
            this.SortBuyBtn = new System.Windows.Forms.Label();
            this.SortRegBtn = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.BookSearchCloseBtn_Shelf = new System.Windows.Forms.PictureBox();
            this.BookSearchBtn_Shelf = new System.Windows.Forms.PictureBox();
            this.BookSearchTxtBox_Shelf = new System.Windows.Forms.TextBox();
            this.ShelfEditModeMenuLat = new System.Windows.Forms.Panel();
            this.ShelfSelectedAllBookBtn = new System.Windows.Forms.Label();
            this.ShelfMoveBookBtn = new System.Windows.Forms.Label();
            this.ShelfDelBookBtn = new System.Windows.Forms.Label();
            this.ShelfHiddenBookBtn = new System.Windows.Forms.Label();
            this.ShelfEditBtn = new System.Windows.Forms.Label();
            this.MainMenuPanel = new System.Windows.Forms.Panel();
            this.PrefBtn = new System.Windows.Forms.PictureBox();
            this.MenuBarPanel_SystemMenu = new System.Windows.Forms.Panel();
            this.MenuWindowHide = new System.Windows.Forms.PictureBox();
            this.MenuWindowMaxmize = new System.Windows.Forms.PictureBox();
            this.MenuWindowClose = new System.Windows.Forms.PictureBox();
            this.BuyListTabBtn = new System.Windows.Forms.Label();
            this.ShelfTabBtn = new System.Windows.Forms.Label();
            this.PubInfoTabBtn = new System.Windows.Forms.Label();
            this.StoreTabBtn = new System.Windows.Forms.Label();
            this.LogoBtn = new System.Windows.Forms.PictureBox();
            this.MenuStrip1.SuspendLayout();
            this.FormFrame.SuspendLayout();
            this.AdViewLat.SuspendLayout();
            this.ShelfListFrameBorderLat.SuspendLayout();
            this.ShelfListFrameLat.SuspendLayout();
            this.BookViewLat.SuspendLayout();
            this.NaviLat.SuspendLayout();
            this.SubMenuPanel_PubInfo.SuspendLayout();
            this.SubMenuPanel_BuyList.SuspendLayout();
            this.BuylistNormalModeMenuLat.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SearchBkCloseBtn_BuyList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchBkBtn_BuyList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SynchBtn_BuyList)).BeginInit();
            this.SubMenuPanel_Shelf.SuspendLayout();
            this.ShelfNormalModeMenuLat.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BookSearchCloseBtn_Shelf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BookSearchBtn_Shelf)).BeginInit();
            this.ShelfEditModeMenuLat.SuspendLayout();
            this.MainMenuPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PrefBtn)).BeginInit();
            this.MenuBarPanel_SystemMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MenuWindowHide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MenuWindowMaxmize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MenuWindowClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoBtn)).BeginInit();
            this.SuspendLayout();
            // 
            // MenuStrip1
            // 
            this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_Delete});
            this.MenuStrip1.Name = "MenuStrip1";
            this.MenuStrip1.Size = new System.Drawing.Size(99, 26);
            // 
            // MenuItem_Delete
            // 
            this.MenuItem_Delete.Name = "MenuItem_Delete";
            this.MenuItem_Delete.Size = new System.Drawing.Size(98, 22);
            this.MenuItem_Delete.Text = "삭제";
            // 
            // FormFrame
            // 
            this.FormFrame.BackColor = System.Drawing.Color.FromArgb(250, 249, 250);
            this.FormFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FormFrame.Controls.Add(this.AdViewLat);
            this.FormFrame.Controls.Add(this.ShelfListFrameBorderLat);
            this.FormFrame.Controls.Add(this.BookViewLat);
            this.FormFrame.Controls.Add(this.NaviLat);
            this.FormFrame.Controls.Add(this.ResizePanel_RB);
            this.FormFrame.Controls.Add(this.SubMenuPanel_PubInfo);
            this.FormFrame.Controls.Add(this.SubMenuPanel_BuyList);
            this.FormFrame.Controls.Add(this.SubMenuPanel_Shelf);
            this.FormFrame.Controls.Add(this.MainMenuPanel);
            this.FormFrame.Font = new System.Drawing.Font("굴림", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.FormFrame.Location = new System.Drawing.Point(0, 0);
            this.FormFrame.Name = "FormFrame";
            this.FormFrame.Size = new System.Drawing.Size(1024, 768);
            this.FormFrame.TabIndex = 1;
            // 
            // AdViewLat
            // 
            this.AdViewLat.AutoScroll = true;
            this.AdViewLat.Controls.Add(this.rmChoicePanel);
            this.AdViewLat.Controls.Add(this.rmTodayLabel2);
            this.AdViewLat.Controls.Add(this.romanOfferPanel);
            this.AdViewLat.Controls.Add(this.rmTodayLabel1);
            this.AdViewLat.Controls.Add(this.rmOfferLabel);
            this.AdViewLat.Controls.Add(this.bannerTopPanel);
            this.AdViewLat.Controls.Add(this.rmNewPanel);
            this.AdViewLat.Controls.Add(this.rmNewLabel2);
            this.AdViewLat.Controls.Add(this.rmNewLabel1);
            this.AdViewLat.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.AdViewLat.Location = new System.Drawing.Point(225, 341);
            this.AdViewLat.Name = "AdViewLat";
            this.AdViewLat.Size = new System.Drawing.Size(408, 502);
            this.AdViewLat.TabIndex = 31;
            // 
            // rmChoicePanel
            // 
            this.rmChoicePanel.BackColor = System.Drawing.Color.Transparent;
            this.rmChoicePanel.Location = new System.Drawing.Point(13, 746);
            this.rmChoicePanel.Margin = new System.Windows.Forms.Padding(0);
            this.rmChoicePanel.Name = "rmChoicePanel";
            this.rmChoicePanel.Size = new System.Drawing.Size(900, 100);
            this.rmChoicePanel.TabIndex = 20;
            // 
            // rmTodayLabel2
            // 
            this.rmTodayLabel2.AutoSize = true;
            this.rmTodayLabel2.Font = new System.Drawing.Font("굴림", 20F);
            this.rmTodayLabel2.Location = new System.Drawing.Point(114, 687);
            this.rmTodayLabel2.Name = "rmTodayLabel2";
            this.rmTodayLabel2.Size = new System.Drawing.Size(99, 27);
            this.rmTodayLabel2.TabIndex = 19;
            this.rmTodayLabel2.Text = "Choice";
            // 
            // romanOfferPanel
            // 
            this.romanOfferPanel.BackColor = System.Drawing.Color.Transparent;
            this.romanOfferPanel.Location = new System.Drawing.Point(13, 486);
            this.romanOfferPanel.Margin = new System.Windows.Forms.Padding(0);
            this.romanOfferPanel.Name = "romanOfferPanel";
            this.romanOfferPanel.Size = new System.Drawing.Size(900, 150);
            this.romanOfferPanel.TabIndex = 16;
            // 
            // rmTodayLabel1
            // 
            this.rmTodayLabel1.AutoSize = true;
            this.rmTodayLabel1.Font = new System.Drawing.Font("굴림", 20F);
            this.rmTodayLabel1.Location = new System.Drawing.Point(32, 687);
            this.rmTodayLabel1.Name = "rmTodayLabel1";
            this.rmTodayLabel1.Size = new System.Drawing.Size(93, 27);
            this.rmTodayLabel1.TabIndex = 18;
            this.rmTodayLabel1.Text = "오늘의";
            // 
            // rmOfferLabel
            // 
            this.rmOfferLabel.AutoSize = true;
            this.rmOfferLabel.BackColor = System.Drawing.Color.Transparent;
            this.rmOfferLabel.Font = new System.Drawing.Font("굴림", 20F);
            this.rmOfferLabel.Location = new System.Drawing.Point(32, 427);
            this.rmOfferLabel.Name = "rmOfferLabel";
            this.rmOfferLabel.Size = new System.Drawing.Size(120, 27);
            this.rmOfferLabel.TabIndex = 15;
            this.rmOfferLabel.Text = "북마루오퍼";
            // 
            // bannerTopPanel
            // 
            this.bannerTopPanel.BackColor = System.Drawing.Color.Transparent;
            this.bannerTopPanel.Location = new System.Drawing.Point(13, 18);
            this.bannerTopPanel.Margin = new System.Windows.Forms.Padding(0);
            this.bannerTopPanel.Name = "bannerTopPanel";
            this.bannerTopPanel.Size = new System.Drawing.Size(980, 184);
            this.bannerTopPanel.TabIndex = 6;
            // 
            // rmNewPanel
            // 
            this.rmNewPanel.BackColor = System.Drawing.Color.Transparent;
            this.rmNewPanel.Location = new System.Drawing.Point(13, 298);
            this.rmNewPanel.Margin = new System.Windows.Forms.Padding(0);
            this.rmNewPanel.Name = "rmNewPanel";
            this.rmNewPanel.Size = new System.Drawing.Size(900, 100);
            this.rmNewPanel.TabIndex = 5;
            // 
            // rmNewLabel2
            // 
            this.rmNewLabel2.AutoSize = true;
            this.rmNewLabel2.Font = new System.Drawing.Font("굴림", 20F);
            this.rmNewLabel2.Location = new System.Drawing.Point(147, 243);
            this.rmNewLabel2.Name = "rmNewLabel2";
            this.rmNewLabel2.Size = new System.Drawing.Size(66, 27);
            this.rmNewLabel2.TabIndex = 4;
            this.rmNewLabel2.Text = "신간";
            // 
            // rmNewLabel1
            // 
            this.rmNewLabel1.AutoSize = true;
            this.rmNewLabel1.Font = new System.Drawing.Font("굴림", 20F);
            this.rmNewLabel1.Location = new System.Drawing.Point(32, 243);
            this.rmNewLabel1.Name = "rmNewLabel1";
            this.rmNewLabel1.Size = new System.Drawing.Size(120, 27);
            this.rmNewLabel1.TabIndex = 3;
            this.rmNewLabel1.Text = "북마루";
            // 
            // ShelfListFrameBorderLat
            // 
            this.ShelfListFrameBorderLat.BackColor = System.Drawing.Color.FromArgb(207, 218, 229);
            this.ShelfListFrameBorderLat.Controls.Add(this.ShelfListFrameLat);
            this.ShelfListFrameBorderLat.Location = new System.Drawing.Point(3, 336);
            this.ShelfListFrameBorderLat.Name = "ShelfListFrameBorderLat";
            this.ShelfListFrameBorderLat.Size = new System.Drawing.Size(220, 409);
            this.ShelfListFrameBorderLat.TabIndex = 30;
            // 
            // ShelfListFrameLat
            // 
            this.ShelfListFrameLat.BackColor = System.Drawing.Color.White;
            this.ShelfListFrameLat.Controls.Add(this.panel2);
            this.ShelfListFrameLat.Controls.Add(this.ShelfListLat);
            this.ShelfListFrameLat.Controls.Add(this.AddShelfItemBtn);
            this.ShelfListFrameLat.Location = new System.Drawing.Point(1, 1);
            this.ShelfListFrameLat.Name = "ShelfListFrameLat";
            this.ShelfListFrameLat.Size = new System.Drawing.Size(218, 309);
            this.ShelfListFrameLat.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(207, 218, 229);
            this.panel2.Location = new System.Drawing.Point(0, 49);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(218, 1);
            this.panel2.TabIndex = 31;
            // 
            // ShelfListLat
            // 
            this.ShelfListLat.Location = new System.Drawing.Point(0, 50);
            this.ShelfListLat.Name = "ShelfListLat";
            this.ShelfListLat.Size = new System.Drawing.Size(218, 237);
            this.ShelfListLat.TabIndex = 2;
            // 
            // AddShelfItemBtn
            // 
            this.AddShelfItemBtn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AddShelfItemBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AddShelfItemBtn.Font = new System.Drawing.Font("굴림", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.AddShelfItemBtn.Location = new System.Drawing.Point(108, 11);
            this.AddShelfItemBtn.Name = "AddShelfItemBtn";
            this.AddShelfItemBtn.Size = new System.Drawing.Size(107, 25);
            this.AddShelfItemBtn.TabIndex = 0;
            this.AddShelfItemBtn.Text = "+ 책꽂이 추가";
            this.AddShelfItemBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AddShelfItemBtn.Click += new System.EventHandler(this.AddShelfItemBtn_Click);
            // 
            // BookViewLat
            // 
            this.BookViewLat.AutoScroll = true;
            this.BookViewLat.BackColor = System.Drawing.Color.FromArgb(250, 249, 250);
            this.BookViewLat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.BookViewLat.Controls.Add(this.panel10);
            this.BookViewLat.Controls.Add(this.panel5);
            this.BookViewLat.Controls.Add(this.panel6);
            this.BookViewLat.Controls.Add(this.panel7);
            this.BookViewLat.Controls.Add(this.panel8);
            this.BookViewLat.Location = new System.Drawing.Point(641, 341);
            this.BookViewLat.Name = "BookViewLat";
            this.BookViewLat.Size = new System.Drawing.Size(363, 287);
            this.BookViewLat.TabIndex = 0;
            // 
            // panel10
            // 
            this.panel10.Location = new System.Drawing.Point(20, 20);
            this.panel10.Margin = new System.Windows.Forms.Padding(20);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(70, 110);
            this.panel10.TabIndex = 4;
            // 
            // panel5
            // 
            this.panel5.Location = new System.Drawing.Point(130, 20);
            this.panel5.Margin = new System.Windows.Forms.Padding(20);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(70, 110);
            this.panel5.TabIndex = 2;
            // 
            // panel6
            // 
            this.panel6.Location = new System.Drawing.Point(240, 20);
            this.panel6.Margin = new System.Windows.Forms.Padding(20);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(70, 110);
            this.panel6.TabIndex = 1;
            // 
            // panel7
            // 
            this.panel7.Location = new System.Drawing.Point(20, 170);
            this.panel7.Margin = new System.Windows.Forms.Padding(20);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(70, 110);
            this.panel7.TabIndex = 2;
            // 
            // panel8
            // 
            this.panel8.Location = new System.Drawing.Point(130, 170);
            this.panel8.Margin = new System.Windows.Forms.Padding(20);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(70, 110);
            this.panel8.TabIndex = 3;
            // 
            // NaviLat
            // 
            this.NaviLat.Controls.Add(this.Navigation);
            this.NaviLat.Location = new System.Drawing.Point(0, 678);
            this.NaviLat.Name = "NaviLat";
            this.NaviLat.Size = new System.Drawing.Size(960, 70);
            this.NaviLat.TabIndex = 29;
            // 
            // Navigation
            // 
            this.Navigation.BackColor = System.Drawing.Color.Transparent;
            this.Navigation.Location = new System.Drawing.Point(136, 32);
            this.Navigation.Name = "Navigation";
            this.Navigation.Size = new System.Drawing.Size(750, 20);
            this.Navigation.TabIndex = 25;
            // 
            // ResizePanel_RB
            // 
            this.ResizePanel_RB.BackColor = System.Drawing.Color.Transparent;
            this.ResizePanel_RB.Location = new System.Drawing.Point(998, 747);
            this.ResizePanel_RB.Name = "ResizePanel_RB";
            this.ResizePanel_RB.Size = new System.Drawing.Size(10, 10);
            this.ResizePanel_RB.TabIndex = 16;
            this.ResizePanel_RB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ResizePanel_RB_MouseDown);
            this.ResizePanel_RB.MouseEnter += new System.EventHandler(this.ResizePanel_RB_MouseEnter);
            this.ResizePanel_RB.MouseLeave += new System.EventHandler(this.ResizePanel_RB_MouseLeave);
            this.ResizePanel_RB.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ResizePanel_RB_MouseMove);
            this.ResizePanel_RB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ResizePanel_RB_MouseUp);
            // 
            // SubMenuPanel_PubInfo
            // 
            this.SubMenuPanel_PubInfo.BackColor = System.Drawing.Color.White;
            this.SubMenuPanel_PubInfo.Controls.Add(this.panel11);
            this.SubMenuPanel_PubInfo.Location = new System.Drawing.Point(0, 181);
            this.SubMenuPanel_PubInfo.Name = "SubMenuPanel_PubInfo";
            this.SubMenuPanel_PubInfo.Size = new System.Drawing.Size(1024, 50);
            this.SubMenuPanel_PubInfo.TabIndex = 24;
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.FromArgb(207, 218, 229);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel11.Location = new System.Drawing.Point(0, 49);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(1024, 1);
            this.panel11.TabIndex = 32;
            // 
            // SubMenuPanel_BuyList
            // 
            this.SubMenuPanel_BuyList.BackColor = System.Drawing.Color.White;
            this.SubMenuPanel_BuyList.Controls.Add(this.panel9);
            this.SubMenuPanel_BuyList.Controls.Add(this.BuylistNormalModeMenuLat);
            this.SubMenuPanel_BuyList.Controls.Add(this.BuylistBuytypeBtn_Lending);
            this.SubMenuPanel_BuyList.Controls.Add(this.BuylistBuytypeBtn_Buy);
            this.SubMenuPanel_BuyList.Controls.Add(this.BuylistBuytypeBtn_All);
            this.SubMenuPanel_BuyList.Controls.Add(this.SynchBtn_BuyList);
            this.SubMenuPanel_BuyList.Location = new System.Drawing.Point(0, 126);
            this.SubMenuPanel_BuyList.Name = "SubMenuPanel_BuyList";
            this.SubMenuPanel_BuyList.Size = new System.Drawing.Size(1024, 50);
            this.SubMenuPanel_BuyList.TabIndex = 24;
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.FromArgb(207, 218, 229);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel9.Location = new System.Drawing.Point(0, 49);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(1024, 1);
            this.panel9.TabIndex = 32;
            // 
            // BuylistNormalModeMenuLat
            // 
            this.BuylistNormalModeMenuLat.Controls.Add(this.BuylistSortBkTitleBtn);
            this.BuylistNormalModeMenuLat.Controls.Add(this.BuylistSortAuthorBtn);
            this.BuylistNormalModeMenuLat.Controls.Add(this.panel3);
            this.BuylistNormalModeMenuLat.Controls.Add(this.BuylistSortBuyBtn);
            this.BuylistNormalModeMenuLat.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.BuylistNormalModeMenuLat.Location = new System.Drawing.Point(607, 14);
            this.BuylistNormalModeMenuLat.Name = "BuylistNormalModeMenuLat";
            this.BuylistNormalModeMenuLat.Size = new System.Drawing.Size(353, 24);
            this.BuylistNormalModeMenuLat.TabIndex = 37;
            // 
            // BuylistSortBkTitleBtn
            // 
            this.BuylistSortBkTitleBtn.AutoSize = true;
            this.BuylistSortBkTitleBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BuylistSortBkTitleBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.BuylistSortBkTitleBtn.ForeColor = System.Drawing.Color.FromArgb(112, 112, 112);
            this.BuylistSortBkTitleBtn.Location = new System.Drawing.Point(96, 7);
            this.BuylistSortBkTitleBtn.Name = "BuylistSortBkTitleBtn";
            this.BuylistSortBkTitleBtn.Size = new System.Drawing.Size(44, 12);
            this.BuylistSortBkTitleBtn.TabIndex = 36;
            this.BuylistSortBkTitleBtn.Text = "도서명";
            this.BuylistSortBkTitleBtn.Click += new System.EventHandler(this.BuylistSortBkTitleBtn_Click);
            // 
            // BuylistSortAuthorBtn
            // 
            this.BuylistSortAuthorBtn.AutoSize = true;
            this.BuylistSortAuthorBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BuylistSortAuthorBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.BuylistSortAuthorBtn.ForeColor = System.Drawing.Color.FromArgb(112, 112, 112);
            this.BuylistSortAuthorBtn.Location = new System.Drawing.Point(50, 7);
            this.BuylistSortAuthorBtn.Name = "BuylistSortAuthorBtn";
            this.BuylistSortAuthorBtn.Size = new System.Drawing.Size(44, 12);
            this.BuylistSortAuthorBtn.TabIndex = 35;
            this.BuylistSortAuthorBtn.Text = "작가명";
            this.BuylistSortAuthorBtn.Click += new System.EventHandler(this.BuylistSortAuthorBtn_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.SearchBkCloseBtn_BuyList);
            this.panel3.Controls.Add(this.SearchBkBtn_BuyList);
            this.panel3.Controls.Add(this.SearchBkCtrl_BuyList);
            this.panel3.Location = new System.Drawing.Point(179, 1);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(169, 23);
            this.panel3.TabIndex = 27;
            // 
            // SearchBkCloseBtn_BuyList
            // 
            this.SearchBkCloseBtn_BuyList.BackgroundImage = global::BriviVik.Properties.Resources.SearchCtrl_Cancel;
            this.SearchBkCloseBtn_BuyList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.SearchBkCloseBtn_BuyList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SearchBkCloseBtn_BuyList.Location = new System.Drawing.Point(145, 2);
            this.SearchBkCloseBtn_BuyList.Name = "SearchBkCloseBtn_BuyList";
            this.SearchBkCloseBtn_BuyList.Size = new System.Drawing.Size(16, 16);
            this.SearchBkCloseBtn_BuyList.TabIndex = 30;
            this.SearchBkCloseBtn_BuyList.TabStop = false;
            this.SearchBkCloseBtn_BuyList.Click += new System.EventHandler(this.SearchBkCloseBtn_BuyList_Click);
            // 
            // SearchBkBtn_BuyList
            // 
            this.SearchBkBtn_BuyList.BackgroundImage = global::BriviVik.Properties.Resources.SearchCtrl_Search;
            this.SearchBkBtn_BuyList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.SearchBkBtn_BuyList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SearchBkBtn_BuyList.Location = new System.Drawing.Point(3, 2);
            this.SearchBkBtn_BuyList.Name = "SearchBkBtn_BuyList";
            this.SearchBkBtn_BuyList.Size = new System.Drawing.Size(16, 16);
            this.SearchBkBtn_BuyList.TabIndex = 29;
            this.SearchBkBtn_BuyList.TabStop = false;
            this.SearchBkBtn_BuyList.Click += new System.EventHandler(this.SearchBkBtn_BuyList_Click);
            // 
            // SearchBkCtrl_BuyList
            // 
            this.SearchBkCtrl_BuyList.BackColor = System.Drawing.Color.White;
            this.SearchBkCtrl_BuyList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SearchBkCtrl_BuyList.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.SearchBkCtrl_BuyList.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.SearchBkCtrl_BuyList.Location = new System.Drawing.Point(31, 1);
            this.SearchBkCtrl_BuyList.Name = "SearchBkCtrl_BuyList";
            this.SearchBkCtrl_BuyList.Size = new System.Drawing.Size(104, 18);
            this.SearchBkCtrl_BuyList.TabIndex = 26;
            this.SearchBkCtrl_BuyList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchBkCtrl_BuyList_KeyDown);
            // 
            // BuylistSortBuyBtn
            // 
            this.BuylistSortBuyBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BuylistSortBuyBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.BuylistSortBuyBtn.ForeColor = System.Drawing.Color.FromArgb(112, 112, 112);
            this.BuylistSortBuyBtn.Location = new System.Drawing.Point(3, 6);
            this.BuylistSortBuyBtn.Name = "BuylistSortBuyBtn";
            this.BuylistSortBuyBtn.Size = new System.Drawing.Size(57, 13);
            this.BuylistSortBuyBtn.TabIndex = 34;
            this.BuylistSortBuyBtn.Text = "구매순";
            this.BuylistSortBuyBtn.Click += new System.EventHandler(this.BuylistSortBuyBtn_Click);
            // 
            // BuylistBuytypeBtn_Lending
            // 
            this.BuylistBuytypeBtn_Lending.AutoSize = true;
            this.BuylistBuytypeBtn_Lending.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BuylistBuytypeBtn_Lending.Font = new System.Drawing.Font("굴림", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.BuylistBuytypeBtn_Lending.ForeColor = System.Drawing.Color.FromArgb(112, 112, 112);
            this.BuylistBuytypeBtn_Lending.Location = new System.Drawing.Point(101, 20);
            this.BuylistBuytypeBtn_Lending.Name = "BuylistBuytypeBtn_Lending";
            this.BuylistBuytypeBtn_Lending.Size = new System.Drawing.Size(33, 13);
            this.BuylistBuytypeBtn_Lending.TabIndex = 29;
            this.BuylistBuytypeBtn_Lending.Text = "대여";
            this.BuylistBuytypeBtn_Lending.Click += new System.EventHandler(this.BuylistBuytypeBtn_Lending_Click);
            // 
            // BuylistBuytypeBtn_Buy
            // 
            this.BuylistBuytypeBtn_Buy.AutoSize = true;
            this.BuylistBuytypeBtn_Buy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BuylistBuytypeBtn_Buy.Font = new System.Drawing.Font("굴림", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.BuylistBuytypeBtn_Buy.ForeColor = System.Drawing.Color.FromArgb(112, 112, 112);
            this.BuylistBuytypeBtn_Buy.Location = new System.Drawing.Point(56, 20);
            this.BuylistBuytypeBtn_Buy.Name = "BuylistBuytypeBtn_Buy";
            this.BuylistBuytypeBtn_Buy.Size = new System.Drawing.Size(33, 13);
            this.BuylistBuytypeBtn_Buy.TabIndex = 28;
            this.BuylistBuytypeBtn_Buy.Text = "구매";
            this.BuylistBuytypeBtn_Buy.Click += new System.EventHandler(this.BuylistBuytypeBtn_Buy_Click);
            // 
            // BuylistBuytypeBtn_All
            // 
            this.BuylistBuytypeBtn_All.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BuylistBuytypeBtn_All.Font = new System.Drawing.Font("굴림", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.BuylistBuytypeBtn_All.ForeColor = System.Drawing.Color.FromArgb(112, 112, 112);
            this.BuylistBuytypeBtn_All.Location = new System.Drawing.Point(11, 20);
            this.BuylistBuytypeBtn_All.Name = "BuylistBuytypeBtn_All";
            this.BuylistBuytypeBtn_All.Size = new System.Drawing.Size(39, 15);
            this.BuylistBuytypeBtn_All.TabIndex = 2;
            this.BuylistBuytypeBtn_All.Text = "전체";
            this.BuylistBuytypeBtn_All.Click += new System.EventHandler(this.BuylistBuytypeBtn_All_Click);
            // 
            // SynchBtn_BuyList
            // 
            this.SynchBtn_BuyList.BackgroundImage = global::BriviVik.Properties.Resources.Shelf_Synch;
            this.SynchBtn_BuyList.Location = new System.Drawing.Point(964, 20);
            this.SynchBtn_BuyList.Name = "SynchBtn_BuyList";
            this.SynchBtn_BuyList.Size = new System.Drawing.Size(20, 20);
            this.SynchBtn_BuyList.TabIndex = 25;
            this.SynchBtn_BuyList.TabStop = false;
            this.SynchBtn_BuyList.Click += new System.EventHandler(this.SynchBtn_BuyList_Click);
            // 
            // SubMenuPanel_Shelf
            // 
            this.SubMenuPanel_Shelf.BackColor = System.Drawing.Color.White;
            this.SubMenuPanel_Shelf.Controls.Add(this.panel4);
            this.SubMenuPanel_Shelf.Controls.Add(this.ShelfNormalModeMenuLat);
            this.SubMenuPanel_Shelf.Controls.Add(this.ShelfEditModeMenuLat);
            this.SubMenuPanel_Shelf.Controls.Add(this.ShelfEditBtn);
            this.SubMenuPanel_Shelf.Location = new System.Drawing.Point(0, 71);
            this.SubMenuPanel_Shelf.Name = "SubMenuPanel_Shelf";
            this.SubMenuPanel_Shelf.Size = new System.Drawing.Size(1024, 50);
            this.SubMenuPanel_Shelf.TabIndex = 2;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(207, 218, 229);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 49);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1024, 1);
            this.panel4.TabIndex = 32;
            // 
            // ShelfNormalModeMenuLat
            // 
            this.ShelfNormalModeMenuLat.Controls.Add(this.SortBkTitleBtn);
            this.ShelfNormalModeMenuLat.Controls.Add(this.SortAuthorBtn);
            this.ShelfNormalModeMenuLat.Controls.Add(this.SortBuyBtn);
            this.ShelfNormalModeMenuLat.Controls.Add(this.SortRegBtn);
            this.ShelfNormalModeMenuLat.Controls.Add(this.panel1);
            this.ShelfNormalModeMenuLat.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ShelfNormalModeMenuLat.Location = new System.Drawing.Point(530, 13);
            this.ShelfNormalModeMenuLat.Name = "ShelfNormalModeMenuLat";
            this.ShelfNormalModeMenuLat.Size = new System.Drawing.Size(430, 24);
            this.ShelfNormalModeMenuLat.TabIndex = 2;
            // 
            // SortBkTitleBtn
            // 
            this.SortBkTitleBtn.AutoSize = true;
            this.SortBkTitleBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SortBkTitleBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.SortBkTitleBtn.ForeColor = System.Drawing.Color.FromArgb(112, 112, 112);
            this.SortBkTitleBtn.Location = new System.Drawing.Point(167, 7);
            this.SortBkTitleBtn.Name = "SortBkTitleBtn";
            this.SortBkTitleBtn.Size = new System.Drawing.Size(44, 12);
            this.SortBkTitleBtn.TabIndex = 36;
            this.SortBkTitleBtn.Text = "도서명";
            this.SortBkTitleBtn.Click += new System.EventHandler(this.SortBkTitleBtn_Click);
            // 
            // SortAuthorBtn
            // 
            this.SortAuthorBtn.AutoSize = true;
            this.SortAuthorBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SortAuthorBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.SortAuthorBtn.ForeColor = System.Drawing.Color.FromArgb(112, 112, 112);
            this.SortAuthorBtn.Location = new System.Drawing.Point(120, 7);
            this.SortAuthorBtn.Name = "SortAuthorBtn";
            this.SortAuthorBtn.Size = new System.Drawing.Size(44, 12);
            this.SortAuthorBtn.TabIndex = 35;
            this.SortAuthorBtn.Text = "작가명";
            this.SortAuthorBtn.Click += new System.EventHandler(this.SortAuthorBtn_Click);
            // 
            // SortBuyBtn
            // 
            this.SortBuyBtn.AutoSize = true;
            this.SortBuyBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SortBuyBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.SortBuyBtn.ForeColor = System.Drawing.Color.FromArgb(112, 112, 112);
            this.SortBuyBtn.Location = new System.Drawing.Point(74, 6);
            this.SortBuyBtn.Name = "SortBuyBtn";
            this.SortBuyBtn.Size = new System.Drawing.Size(44, 12);
            this.SortBuyBtn.TabIndex = 34;
            this.SortBuyBtn.Text = "구매순";
            this.SortBuyBtn.Click += new System.EventHandler(this.SortBuyBtn_Click);
            // 
            // SortRegBtn
            // 
            this.SortRegBtn.AutoSize = true;
            this.SortRegBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SortRegBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.SortRegBtn.ForeColor = System.Drawing.Color.FromArgb(112, 112, 112);
            this.SortRegBtn.Location = new System.Drawing.Point(2, 6);
            this.SortRegBtn.Name = "SortRegBtn";
            this.SortRegBtn.Size = new System.Drawing.Size(70, 12);
            this.SortRegBtn.TabIndex = 30;
            this.SortRegBtn.Text = "다운로드순";
            this.SortRegBtn.Click += new System.EventHandler(this.SortRegBtn_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.BookSearchCloseBtn_Shelf);
            this.panel1.Controls.Add(this.BookSearchBtn_Shelf);
            this.panel1.Controls.Add(this.BookSearchTxtBox_Shelf);
            this.panel1.Location = new System.Drawing.Point(255, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(170, 23);
            this.panel1.TabIndex = 33;
            // 
            // BookSearchCloseBtn_Shelf
            // 
            this.BookSearchCloseBtn_Shelf.BackgroundImage = global::BriviVik.Properties.Resources.SearchCtrl_Cancel;
            this.BookSearchCloseBtn_Shelf.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BookSearchCloseBtn_Shelf.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BookSearchCloseBtn_Shelf.Location = new System.Drawing.Point(145, 2);
            this.BookSearchCloseBtn_Shelf.Name = "BookSearchCloseBtn_Shelf";
            this.BookSearchCloseBtn_Shelf.Size = new System.Drawing.Size(16, 16);
            this.BookSearchCloseBtn_Shelf.TabIndex = 30;
            this.BookSearchCloseBtn_Shelf.TabStop = false;
            this.BookSearchCloseBtn_Shelf.Click += new System.EventHandler(this.BookSearchCloseBtn_Shelf_Click);
            // 
            // BookSearchBtn_Shelf
            // 
            this.BookSearchBtn_Shelf.BackgroundImage = global::BriviVik.Properties.Resources.SearchCtrl_Search;
            this.BookSearchBtn_Shelf.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BookSearchBtn_Shelf.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BookSearchBtn_Shelf.Location = new System.Drawing.Point(3, 2);
            this.BookSearchBtn_Shelf.Name = "BookSearchBtn_Shelf";
            this.BookSearchBtn_Shelf.Size = new System.Drawing.Size(16, 16);
            this.BookSearchBtn_Shelf.TabIndex = 29;
            this.BookSearchBtn_Shelf.TabStop = false;
            this.BookSearchBtn_Shelf.Click += new System.EventHandler(this.BookSearchBtn_Shelf_Click);
            // 
            // BookSearchTxtBox_Shelf
            // 
            this.BookSearchTxtBox_Shelf.BackColor = System.Drawing.Color.White;
            this.BookSearchTxtBox_Shelf.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.BookSearchTxtBox_Shelf.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.BookSearchTxtBox_Shelf.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.BookSearchTxtBox_Shelf.Location = new System.Drawing.Point(31, 2);
            this.BookSearchTxtBox_Shelf.Name = "BookSearchTxtBox_Shelf";
            this.BookSearchTxtBox_Shelf.Size = new System.Drawing.Size(104, 18);
            this.BookSearchTxtBox_Shelf.TabIndex = 26;
            this.BookSearchTxtBox_Shelf.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BookSearchTxtBox_Shelf_KeyDown);
            // 
            // ShelfEditModeMenuLat
            // 
            this.ShelfEditModeMenuLat.Controls.Add(this.ShelfSelectedAllBookBtn);
            this.ShelfEditModeMenuLat.Controls.Add(this.ShelfMoveBookBtn);
            this.ShelfEditModeMenuLat.Controls.Add(this.ShelfDelBookBtn);
            this.ShelfEditModeMenuLat.Controls.Add(this.ShelfHiddenBookBtn);
            this.ShelfEditModeMenuLat.Location = new System.Drawing.Point(200, 14);
            this.ShelfEditModeMenuLat.Name = "ShelfEditModeMenuLat";
            this.ShelfEditModeMenuLat.Size = new System.Drawing.Size(280, 20);
            this.ShelfEditModeMenuLat.TabIndex = 2;
            // 
            // ShelfSelectedAllBookBtn
            // 
            this.ShelfSelectedAllBookBtn.BackColor = System.Drawing.Color.LightGray;
            this.ShelfSelectedAllBookBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShelfSelectedAllBookBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ShelfSelectedAllBookBtn.ForeColor = System.Drawing.Color.Black;
            this.ShelfSelectedAllBookBtn.Location = new System.Drawing.Point(210, 0);
            this.ShelfSelectedAllBookBtn.Name = "ShelfSelectedAllBookBtn";
            this.ShelfSelectedAllBookBtn.Size = new System.Drawing.Size(70, 20);
            this.ShelfSelectedAllBookBtn.TabIndex = 37;
            this.ShelfSelectedAllBookBtn.Text = "전체선택";
            this.ShelfSelectedAllBookBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ShelfSelectedAllBookBtn.Click += new System.EventHandler(this.ShelfSelectedAllBookBtn_Click);
            // 
            // ShelfMoveBookBtn
            // 
            this.ShelfMoveBookBtn.BackColor = System.Drawing.Color.LightGray;
            this.ShelfMoveBookBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShelfMoveBookBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ShelfMoveBookBtn.ForeColor = System.Drawing.Color.Black;
            this.ShelfMoveBookBtn.Location = new System.Drawing.Point(0, 0);
            this.ShelfMoveBookBtn.Name = "ShelfMoveBookBtn";
            this.ShelfMoveBookBtn.Size = new System.Drawing.Size(40, 20);
            this.ShelfMoveBookBtn.TabIndex = 34;
            this.ShelfMoveBookBtn.Text = "이동";
            this.ShelfMoveBookBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ShelfMoveBookBtn.Click += new System.EventHandler(this.ShelfMoveBookBtn_Click);
            // 
            // ShelfDelBookBtn
            // 
            this.ShelfDelBookBtn.BackColor = System.Drawing.Color.LightGray;
            this.ShelfDelBookBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShelfDelBookBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ShelfDelBookBtn.ForeColor = System.Drawing.Color.Black;
            this.ShelfDelBookBtn.Location = new System.Drawing.Point(50, 0);
            this.ShelfDelBookBtn.Name = "ShelfDelBookBtn";
            this.ShelfDelBookBtn.Size = new System.Drawing.Size(40, 20);
            this.ShelfDelBookBtn.TabIndex = 35;
            this.ShelfDelBookBtn.Text = "삭제";
            this.ShelfDelBookBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ShelfDelBookBtn.Click += new System.EventHandler(this.ShelfDelBookBtn_Click);
            // 
            // ShelfHiddenBookBtn
            // 
            this.ShelfHiddenBookBtn.BackColor = System.Drawing.Color.LightGray;
            this.ShelfHiddenBookBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShelfHiddenBookBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ShelfHiddenBookBtn.ForeColor = System.Drawing.Color.Black;
            this.ShelfHiddenBookBtn.Location = new System.Drawing.Point(100, 0);
            this.ShelfHiddenBookBtn.Name = "ShelfHiddenBookBtn";
            this.ShelfHiddenBookBtn.Size = new System.Drawing.Size(40, 20);
            this.ShelfHiddenBookBtn.TabIndex = 36;
            this.ShelfHiddenBookBtn.Text = "숨김";
            this.ShelfHiddenBookBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ShelfHiddenBookBtn.Click += new System.EventHandler(this.ShelfHiddenBookBtn_Click);
            // 
            // ShelfEditBtn
            // 
            this.ShelfEditBtn.BackColor = System.Drawing.Color.DimGray;
            this.ShelfEditBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShelfEditBtn.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ShelfEditBtn.ForeColor = System.Drawing.Color.White;
            this.ShelfEditBtn.Location = new System.Drawing.Point(964, 14);
            this.ShelfEditBtn.Name = "ShelfEditBtn";
            this.ShelfEditBtn.Size = new System.Drawing.Size(40, 20);
            this.ShelfEditBtn.TabIndex = 33;
            this.ShelfEditBtn.Text = "편집";
            this.ShelfEditBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ShelfEditBtn.Click += new System.EventHandler(this.ShelfEditBtn_Click);
            // 
            // MainMenuPanel
            // 
            this.MainMenuPanel.BackColor = System.Drawing.Color.FromArgb(109, 88, 173);
            this.MainMenuPanel.Controls.Add(this.PrefBtn);
            this.MainMenuPanel.Controls.Add(this.MenuBarPanel_SystemMenu);
            this.MainMenuPanel.Controls.Add(this.BuyListTabBtn);
            this.MainMenuPanel.Controls.Add(this.ShelfTabBtn);
            this.MainMenuPanel.Controls.Add(this.PubInfoTabBtn);
            this.MainMenuPanel.Controls.Add(this.StoreTabBtn);
            this.MainMenuPanel.Controls.Add(this.LogoBtn);
            this.MainMenuPanel.Location = new System.Drawing.Point(0, 0);
            this.MainMenuPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MainMenuPanel.Name = "MainMenuPanel";
            this.MainMenuPanel.Size = new System.Drawing.Size(1024, 74);
            this.MainMenuPanel.TabIndex = 0;
            this.MainMenuPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            this.MainMenuPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
            this.MainMenuPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseUp);
            // 
            // PrefBtn
            // 
            this.PrefBtn.BackColor = System.Drawing.Color.Transparent;
            this.PrefBtn.BackgroundImage = global::BriviVik.Properties.Resources.TabMenu_Pref;
            this.PrefBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.PrefBtn.Location = new System.Drawing.Point(984, 40);
            this.PrefBtn.Name = "PrefBtn";
            this.PrefBtn.Size = new System.Drawing.Size(23, 23);
            this.PrefBtn.TabIndex = 27;
            this.PrefBtn.TabStop = false;
            this.PrefBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PrefBtn_MouseClick);
            // 
            // MenuBarPanel_SystemMenu
            // 
            this.MenuBarPanel_SystemMenu.Controls.Add(this.MenuWindowHide);
            this.MenuBarPanel_SystemMenu.Controls.Add(this.MenuWindowMaxmize);
            this.MenuBarPanel_SystemMenu.Controls.Add(this.MenuWindowClose);
            this.MenuBarPanel_SystemMenu.Location = new System.Drawing.Point(940, 2);
            this.MenuBarPanel_SystemMenu.Name = "MenuBarPanel_SystemMenu";
            this.MenuBarPanel_SystemMenu.Size = new System.Drawing.Size(78, 26);
            this.MenuBarPanel_SystemMenu.TabIndex = 26;
            // 
            // MenuWindowHide
            // 
            this.MenuWindowHide.BackgroundImage = global::BriviVik.Properties.Resources.WindowHide;
            this.MenuWindowHide.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.MenuWindowHide.Location = new System.Drawing.Point(5, 9);
            this.MenuWindowHide.Margin = new System.Windows.Forms.Padding(4);
            this.MenuWindowHide.Name = "MenuWindowHide";
            this.MenuWindowHide.Size = new System.Drawing.Size(16, 15);
            this.MenuWindowHide.TabIndex = 5;
            this.MenuWindowHide.TabStop = false;
            this.MenuWindowHide.Click += new System.EventHandler(this.MenuWindowHide_Click);
            // 
            // MenuWindowMaxmize
            // 
            this.MenuWindowMaxmize.BackgroundImage = global::BriviVik.Properties.Resources.WindowMax;
            this.MenuWindowMaxmize.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.MenuWindowMaxmize.Location = new System.Drawing.Point(31, 8);
            this.MenuWindowMaxmize.Margin = new System.Windows.Forms.Padding(4);
            this.MenuWindowMaxmize.Name = "MenuWindowMaxmize";
            this.MenuWindowMaxmize.Size = new System.Drawing.Size(16, 15);
            this.MenuWindowMaxmize.TabIndex = 4;
            this.MenuWindowMaxmize.TabStop = false;
            this.MenuWindowMaxmize.Click += new System.EventHandler(this.MenuWindowMaxmize_Click);
            // 
            // MenuWindowClose
            // 
            this.MenuWindowClose.BackgroundImage = global::BriviVik.Properties.Resources.WindowClose;
            this.MenuWindowClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.MenuWindowClose.Location = new System.Drawing.Point(56, 8);
            this.MenuWindowClose.Margin = new System.Windows.Forms.Padding(4);
            this.MenuWindowClose.Name = "MenuWindowClose";
            this.MenuWindowClose.Size = new System.Drawing.Size(16, 15);
            this.MenuWindowClose.TabIndex = 3;
            this.MenuWindowClose.TabStop = false;
            this.MenuWindowClose.Click += new System.EventHandler(this.MenuWindowClose_Click);
            // 
            // BuyListTabBtn
            // 
            this.BuyListTabBtn.AutoSize = true;
            this.BuyListTabBtn.BackColor = System.Drawing.Color.Transparent;
            this.BuyListTabBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BuyListTabBtn.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.BuyListTabBtn.ForeColor = System.Drawing.Color.FromArgb(209, 198, 228);
            this.BuyListTabBtn.Location = new System.Drawing.Point(285, 47);
            this.BuyListTabBtn.Name = "BuyListTabBtn";
            this.BuyListTabBtn.Size = new System.Drawing.Size(72, 16);
            this.BuyListTabBtn.TabIndex = 6;
            this.BuyListTabBtn.Text = "구매목록";
            this.BuyListTabBtn.Click += new System.EventHandler(this.BuyListTabBtn_Click);
            // 
            // ShelfTabBtn
            // 
            this.ShelfTabBtn.AutoSize = true;
            this.ShelfTabBtn.BackColor = System.Drawing.Color.Transparent;
            this.ShelfTabBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShelfTabBtn.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ShelfTabBtn.ForeColor = System.Drawing.Color.White;
            this.ShelfTabBtn.Location = new System.Drawing.Point(217, 47);
            this.ShelfTabBtn.Name = "ShelfTabBtn";
            this.ShelfTabBtn.Size = new System.Drawing.Size(59, 16);
            this.ShelfTabBtn.TabIndex = 6;
            this.ShelfTabBtn.Text = "내서재";
            this.ShelfTabBtn.Click += new System.EventHandler(this.ShelfTabBtn_Click);
            // 
            // PubInfoTabBtn
            // 
            this.PubInfoTabBtn.AutoSize = true;
            this.PubInfoTabBtn.BackColor = System.Drawing.Color.Transparent;
            this.PubInfoTabBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PubInfoTabBtn.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.PubInfoTabBtn.ForeColor = System.Drawing.Color.FromArgb(209, 198, 228);
            this.PubInfoTabBtn.Location = new System.Drawing.Point(133, 47);
            this.PubInfoTabBtn.Name = "PubInfoTabBtn";
            this.PubInfoTabBtn.Size = new System.Drawing.Size(72, 16);
            this.PubInfoTabBtn.TabIndex = 6;
            this.PubInfoTabBtn.Text = "출간정보";
            this.PubInfoTabBtn.Visible = false;
            this.PubInfoTabBtn.Click += new System.EventHandler(this.PubInfoTabBtn_Click);
            // 
            // StoreTabBtn
            // 
            this.StoreTabBtn.AutoSize = true;
            this.StoreTabBtn.BackColor = System.Drawing.Color.Transparent;
            this.StoreTabBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.StoreTabBtn.Font = new System.Drawing.Font("굴림", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.StoreTabBtn.ForeColor = System.Drawing.Color.FromArgb(209, 198, 228);
            this.StoreTabBtn.Location = new System.Drawing.Point(79, 47);
            this.StoreTabBtn.Name = "StoreTabBtn";
            this.StoreTabBtn.Size = new System.Drawing.Size(40, 16);
            this.StoreTabBtn.TabIndex = 6;
            this.StoreTabBtn.Text = "서점";
            this.StoreTabBtn.Click += new System.EventHandler(this.StoreTabBtn_Click);
            // 
            // LogoBtn
            // 
            this.LogoBtn.BackgroundImage = global::BriviVik.Properties.Resources.Logo_Symbol_2;
            this.LogoBtn.Location = new System.Drawing.Point(13, 34);
            this.LogoBtn.Margin = new System.Windows.Forms.Padding(4);
            this.LogoBtn.Name = "LogoBtn";
            this.LogoBtn.Size = new System.Drawing.Size(34, 34);
            this.LogoBtn.TabIndex = 5;
            this.LogoBtn.TabStop = false;
            this.LogoBtn.Click += new System.EventHandler(this.LogoBtn_Click);
            // 
            // ShelfForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1320, 1024);
            this.Controls.Add(this.FormFrame);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("굴림", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ShelfForm";
            this.Text = "      ";
            this.Load += new System.EventHandler(this.ShelfForm_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ShelfForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ShelfForm_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ShelfForm_MouseUp);
            this.MenuStrip1.ResumeLayout(false);
            this.FormFrame.ResumeLayout(false);
            this.AdViewLat.ResumeLayout(false);
            this.AdViewLat.PerformLayout();
            this.ShelfListFrameBorderLat.ResumeLayout(false);
            this.ShelfListFrameLat.ResumeLayout(false);
            this.BookViewLat.ResumeLayout(false);
            this.NaviLat.ResumeLayout(false);
            this.SubMenuPanel_PubInfo.ResumeLayout(false);
            this.SubMenuPanel_BuyList.ResumeLayout(false);
            this.SubMenuPanel_BuyList.PerformLayout();
            this.BuylistNormalModeMenuLat.ResumeLayout(false);
            this.BuylistNormalModeMenuLat.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SearchBkCloseBtn_BuyList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchBkBtn_BuyList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SynchBtn_BuyList)).EndInit();
            this.SubMenuPanel_Shelf.ResumeLayout(false);
            this.ShelfNormalModeMenuLat.ResumeLayout(false);
            this.ShelfNormalModeMenuLat.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BookSearchCloseBtn_Shelf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BookSearchBtn_Shelf)).EndInit();
            this.ShelfEditModeMenuLat.ResumeLayout(false);
            this.MainMenuPanel.ResumeLayout(false);
            this.MainMenuPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PrefBtn)).EndInit();
            this.MenuBarPanel_SystemMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MenuWindowHide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MenuWindowMaxmize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MenuWindowClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoBtn)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel MainMenuPanel;
        private System.Windows.Forms.PictureBox MenuWindowHide;
        private System.Windows.Forms.PictureBox MenuWindowMaxmize;
        private System.Windows.Forms.PictureBox MenuWindowClose;
        private System.Windows.Forms.PictureBox LogoBtn;
        private System.Windows.Forms.Label BuyListTabBtn;
        private System.Windows.Forms.Label ShelfTabBtn;
        private System.Windows.Forms.Label PubInfoTabBtn;
        private System.Windows.Forms.Label StoreTabBtn;
        private BriviVik.UI.BackPanel FormFrame;
        private System.Windows.Forms.Panel SubMenuPanel_Shelf;
        private System.Windows.Forms.Panel SubMenuPanel_BuyList;
        private System.Windows.Forms.Panel SubMenuPanel_PubInfo;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox SearchBkCtrl_BuyList;
        private System.Windows.Forms.PictureBox SearchBkBtn_BuyList;
        private System.Windows.Forms.PictureBox SynchBtn_BuyList;
        private System.Windows.Forms.Panel Navigation;
        private System.Windows.Forms.ContextMenuStrip MenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_Delete;
        private System.Windows.Forms.PictureBox SearchBkCloseBtn_BuyList;
        private BookViewLatPanel BookViewLat;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel ShelfListFrameLat;
        private System.Windows.Forms.FlowLayoutPanel ShelfListLat;
        private System.Windows.Forms.Label AddShelfItemBtn;
        private System.Windows.Forms.Panel ResizePanel_RB;
        private System.Windows.Forms.Label BuylistBuytypeBtn_Lending;
        private System.Windows.Forms.Label BuylistBuytypeBtn_Buy;
        private System.Windows.Forms.Label BuylistBuytypeBtn_All;
        private System.Windows.Forms.Panel NaviLat;
        private System.Windows.Forms.Panel MenuBarPanel_SystemMenu;
        private System.Windows.Forms.Panel ShelfNormalModeMenuLat;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox BookSearchCloseBtn_Shelf;
        private System.Windows.Forms.PictureBox BookSearchBtn_Shelf;
        private System.Windows.Forms.TextBox BookSearchTxtBox_Shelf;
        private System.Windows.Forms.Panel ShelfEditModeMenuLat;
        private System.Windows.Forms.Label ShelfMoveBookBtn;
        private System.Windows.Forms.Label ShelfDelBookBtn;
        private System.Windows.Forms.Label ShelfHiddenBookBtn;
        private System.Windows.Forms.Label ShelfEditBtn;
        private System.Windows.Forms.Panel ShelfListFrameBorderLat;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label ShelfSelectedAllBookBtn;
        private System.Windows.Forms.Label SortBkTitleBtn;
        private System.Windows.Forms.Label SortAuthorBtn;
        private System.Windows.Forms.Label SortBuyBtn;
        private System.Windows.Forms.Label SortRegBtn;
        private System.Windows.Forms.Panel BuylistNormalModeMenuLat;
        private System.Windows.Forms.Label BuylistSortBkTitleBtn;
        private System.Windows.Forms.Label BuylistSortAuthorBtn;
        private System.Windows.Forms.Label BuylistSortBuyBtn;
        private System.Windows.Forms.Panel AdViewLat;
        private System.Windows.Forms.Panel rmChoicePanel;
        private System.Windows.Forms.Label rmTodayLabel2;
        private System.Windows.Forms.Panel romanOfferPanel;
        private System.Windows.Forms.Label rmTodayLabel1;
        private System.Windows.Forms.Label rmOfferLabel;
        private System.Windows.Forms.Panel bannerTopPanel;
        private System.Windows.Forms.Panel rmNewPanel;
        private System.Windows.Forms.Label rmNewLabel2;
        private System.Windows.Forms.Label rmNewLabel1;
        private System.Windows.Forms.PictureBox PrefBtn;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel4;
    }
}
