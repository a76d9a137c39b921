/*
 * Shows a rotating strip of top banners. setBTUC turns a JSON array into a list of Banners, shows
 * the entry at btLoopCnt and starts a 5-second timer. Each tick and each right-arrow click moves
 * the shared counter forward and wraps it at btLen, while the left arrow moves it back. Clicking
 * the image opens the shown banner's link when it is an absolute http or https address. setBTUC
 * must run before any tick or click, since they all index bannerList.
 */
using Newtonsoft.Json.Linq;
using BriviVik.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BriviVik.Shelf.AdInfo
{
    /// <summary>
    /// 책장 배너 사용자 컨트롤(User Control) - Top영역
    /// </summary>
    public class bannerTOPUC : UserControl
    {
        //배너의 길이
        private int btLen;

        //배너 자동 스크롤을 위한 Counter 변수
        private int btLoopCnt;

        //개발 Util을 제공하는 클래스
        romanFunctions RF = new romanFunctions(); 

        //배너의 정보를 양의 List 변수
        IList<Banners> bannerList;

        /// <summary>
        /// InitializeComponent creates btTimer with this container, so Dispose releases the timer
        /// along with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox btLeftBG;
        private System.Windows.Forms.PictureBox btRightBG;
        private System.Windows.Forms.PictureBox btLeftBtn;
        private System.Windows.Forms.PictureBox btRightBtn;
        private System.Windows.Forms.PictureBox btBannerImg;
        private System.Windows.Forms.PictureBox btCenterBG;
        private System.Windows.Forms.Timer btTimer;

        /// <summary>
        /// 생성자
        /// </summary>
        public bannerTOPUC()
        {
            InitializeComponent();
        }

        //책장 배너 사용자 컨트롤(User Control) TOP 영역 배너 정보 설정
        public void setBTUC(int inbtLen, JArray inBannerTopJarray)
        {
            // btLen, not the array's size, bounds the counter, so it must not exceed the number of
            // entries; an empty array leaves nothing at index btLoopCnt to show.
            btLen = inbtLen; //길이 설정

            /*
             * List 배너, 배너의 Image, 배너의 연결 URL, 배너명(배너의 E-Book 제목), 작가명, 배너의 키워드를 세팅
             */
            bannerList = inBannerTopJarray.Select(p => new Banners
            {
                banneImage = RF.imageToByteArray(RF.getImageFromURL((string)p["banneUrl"])),
                bannerLink = (string)p["bannerLink"],
                ebookName = (string)p["ebookName"],
                writerName = (string)p["writerName"],
                ebookKeyword = (string)p["ebookKeyword"]

            }).ToList();

            //List에 들어간 배너 정보를 화면에 바인딩
            btBannerImg.Image = RF.ByteArrayToImage(bannerList[btLoopCnt].banneImage);

            //5초주기로 배너 자동 스크롤
            btTimer.Interval = 5000;
            // The first tick comes 5000 ms later, so the first banner stays up five seconds; the
            // counter is not reset, so a second call starts wherever it was.
            btTimer.Start();
        }

        /// <summary>
        /// 배너 Timer
        /// </summary>
        private void btTimer_Tick(object sender, EventArgs e)
        {
            // The counter moves on and wraps before indexing, so it stays on the banner shown, which
            // the buttons and a click read. With btLen 3, ticks show 1, 2, 0 and so on.
            btLoopCnt++;
            if (btLoopCnt == btLen)
            {
                btLoopCnt = 0;
            }

            btBannerImg.Image = RF.ByteArrayToImage(bannerList[btLoopCnt].banneImage);
        }

        /// <summary>
        /// 다음으로 가기 이벤트
        /// </summary>
        private void btRightBtn_Click(object sender, EventArgs e)
        {
            btLoopCnt++;
            // The greater-than test also pulls back a counter already past the end. With btLen 3:
            // 0, 1, 2, then 3 becomes 0.
            if (btLoopCnt == btLen || btLoopCnt > btLen)
            {
                btLoopCnt = 0;
            }

            btBannerImg.Image = RF.ByteArrayToImage(bannerList[btLoopCnt].banneImage);
        }

        /// <summary>
        /// 이전으로 가기 이벤트
        /// </summary>
        private void btLeftBtn_Click(object sender, EventArgs e)
        {
            // Going back stops at the first banner instead of wrapping: at 0 a click leaves it at
            // 0 and redraws the same image.
            btLoopCnt--;
            if (btLoopCnt < 0)
            {
                btLoopCnt = 0;
            }
            btBannerImg.Image = RF.ByteArrayToImage(bannerList[btLoopCnt].banneImage);
        }

        /// <summary>
        /// 해당 배너 이미지를 클릭하면 정보의 URL로 이동
        /// </summary>
        private void btBannerImg_Click(object sender, EventArgs e)
        {
            Uri bannerUri;
            // Relative or malformed links, or ones with another scheme, are ignored and the click
            // does nothing.
            if (Uri.TryCreate(bannerList[btLoopCnt].bannerLink, UriKind.Absolute, out bannerUri)
                && (bannerUri.Scheme == Uri.UriSchemeHttp || bannerUri.Scheme == Uri.UriSchemeHttps))
            {
                System.Diagnostics.Process.Start("iexplore.exe", bannerUri.AbsoluteUri);
            }
        }

        /// <summary>
        /// 폼이 종료되면 리소스 정리
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region " PictureBox는 중앙에 이미지(ByteArray)가 들어간 PictureBox, Left, Right를 위한 PictureBox는 BackGround에이미지 생성해서 그림, 관계로 인해 PictureBox에 바로 이미지를 박아 처리 "
        /// <summary>
        /// Lays out a 964-by-184 strip: arrows at x 0 and 932, edge pieces at 32 and 906, the
        /// center board from 58, and the 848-by-144 banner at (58, 20). Adding the banner first
        /// keeps it above the center board, which is added last.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btRightBtn = new System.Windows.Forms.PictureBox();
            this.btLeftBtn = new System.Windows.Forms.PictureBox();
            this.btRightBG = new System.Windows.Forms.PictureBox();
            this.btLeftBG = new System.Windows.Forms.PictureBox();
            this.btBannerImg = new System.Windows.Forms.PictureBox();
            this.btCenterBG = new System.Windows.Forms.PictureBox();
            this.btTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.btRightBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btLeftBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRightBG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btLeftBG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btBannerImg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCenterBG)).BeginInit();
            this.SuspendLayout();
            // 
            // btRightBtn
            // 
            this.btRightBtn.Image = global::BriviVik.Properties.Resources.arrow_point_to_right;
            this.btRightBtn.Location = new System.Drawing.Point(932, 76);
            this.btRightBtn.Margin = new System.Windows.Forms.Padding(0);
            this.btRightBtn.Name = "btRightBtn";
            this.btRightBtn.Size = new System.Drawing.Size(32, 32);
            this.btRightBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btRightBtn.TabIndex = 4;
            this.btRightBtn.TabStop = false;
            this.btRightBtn.Click += new System.EventHandler(this.btRightBtn_Click);
            // 
            // btLeftBtn
            // 
            this.btLeftBtn.Image = global::BriviVik.Properties.Resources.angle_pointing_to_left;
            this.btLeftBtn.Location = new System.Drawing.Point(0, 76);
            this.btLeftBtn.Margin = new System.Windows.Forms.Padding(0);
            this.btLeftBtn.Name = "btLeftBtn";
            this.btLeftBtn.Size = new System.Drawing.Size(32, 32);
            this.btLeftBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btLeftBtn.TabIndex = 3;
            this.btLeftBtn.TabStop = false;
            this.btLeftBtn.Click += new System.EventHandler(this.btLeftBtn_Click);
            // 
            // btRightBG
            // 
            this.btRightBG.Image = global::BriviVik.Properties.Resources.boardRight;
            this.btRightBG.Location = new System.Drawing.Point(906, 0);
            this.btRightBG.Margin = new System.Windows.Forms.Padding(0);
            this.btRightBG.Name = "btRightBG";
            this.btRightBG.Size = new System.Drawing.Size(26, 184);
            this.btRightBG.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btRightBG.TabIndex = 2;
            this.btRightBG.TabStop = false;
            // 
            // btLeftBG
            // 
            this.btLeftBG.Image = global::BriviVik.Properties.Resources.boardLeft;
            this.btLeftBG.Location = new System.Drawing.Point(32, 0);
            this.btLeftBG.Margin = new System.Windows.Forms.Padding(0);
            this.btLeftBG.Name = "btLeftBG";
            this.btLeftBG.Size = new System.Drawing.Size(26, 184);
            this.btLeftBG.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btLeftBG.TabIndex = 1;
            this.btLeftBG.TabStop = false;
            // 
            // btBannerImg
            // 
            this.btBannerImg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btBannerImg.Location = new System.Drawing.Point(58, 20);
            this.btBannerImg.Margin = new System.Windows.Forms.Padding(0);
            this.btBannerImg.Name = "btBannerImg";
            this.btBannerImg.Size = new System.Drawing.Size(848, 144);
            this.btBannerImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btBannerImg.TabIndex = 6;
            this.btBannerImg.TabStop = false;
            this.btBannerImg.Click += new System.EventHandler(this.btBannerImg_Click);
            // 
            // btCenterBG
            // 
            this.btCenterBG.Image = global::BriviVik.Properties.Resources.boardCenter;
            this.btCenterBG.Location = new System.Drawing.Point(58, 0);
            this.btCenterBG.Margin = new System.Windows.Forms.Padding(0);
            this.btCenterBG.Name = "btCenterBG";
            this.btCenterBG.Size = new System.Drawing.Size(884, 184);
            this.btCenterBG.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btCenterBG.TabIndex = 5;
            this.btCenterBG.TabStop = false;
            // 
            // btTimer
            // 
            this.btTimer.Tick += new System.EventHandler(this.btTimer_Tick);
            // 
            // bannerTOPUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.btBannerImg);
            this.Controls.Add(this.btRightBtn);
            this.Controls.Add(this.btLeftBtn);
            this.Controls.Add(this.btRightBG);
            this.Controls.Add(this.btLeftBG);
            this.Controls.Add(this.btCenterBG);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "bannerTOPUC";
            this.Size = new System.Drawing.Size(964, 184);
            ((System.ComponentModel.ISupportInitialize)(this.btRightBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btLeftBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRightBG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btLeftBG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btBannerImg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCenterBG)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// 배너 정보 클래스
    /// </summary>
    public class Banners
    {
        //배너의 이미지
        public byte[] banneImage { get; set; }

        //배너에 표시할 E-Book 명
        public string ebookName { get; set; }

        //배너의 이미지가 연결되어 있는 주소
        public string bannerLink { get; set; }

        //작가명
        public string writerName { get; set; }

        //E-Book의 키워드
        public string ebookKeyword { get; set; }
    }
}
