using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BriviVik.Mgmt;
using BriviVik.Mgmt.Shelf;

namespace BriviVik.Shelf.ShelfUI
{
    /// <summary>
    /// 책장의 목록을 출력해주는 팝업 폼
    /// </summary>
    
    public class ShelfListForm : Form
    {
        //책 이동의 경우 책의 위치를 표현하기 위해 사용
        private int SelectedShelfOrder = -1;

        //책장 목록을 위한 리스트 변수
        private List<ShelfInfo> mShelfList = new List<ShelfInfo>();

        //선택된 책장 정보를 표현하는 변수
        public ShelfInfo SelectedShelfItem;

        //책장 선택 후 책장 화면을 갱신할지 여부
        public bool IsRefreshShelfLayout;

        #region " PopUp Form을 부모의 중앙에 위치시키기 위한 변수"
        private int mParentX;
        private int mParentY;
        private int mParentW;
        private int mParentH;
        #endregion 

        #region " 책 이동을 위한 변수 "
        private bool IsMoveBook;
        #endregion 

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FlowLayoutPanel ShelfListLat;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// FormDesigner용 생성자
        /// </summary>
        public ShelfListForm()
        {
            // Designer constructor: parent bounds stay zero, IsMoveBook stays false and
            // SelectedShelfOrder stays -1, so every shelf is listed.
            InitializeComponent();
        }

        /// <summary>
        /// 기본 생성자
        /// </summary>
        public ShelfListForm(bool isMoveBook, int nSelectedShelfOrder, int nParentX, int nParentY, int nParentW, int nParentH)
        {
            // The parent's position and size are stored here and only read in Load, so they must
            // describe the owner when the popup is shown.
            InitializeComponent();

            this.IsMoveBook = isMoveBook;
            this.SelectedShelfOrder = nSelectedShelfOrder;

            this.mParentX = nParentX;
            this.mParentY = nParentY;
            this.mParentW = nParentW;
            this.mParentH = nParentH;
        }

        /// <summary>
        /// 폼을 load할떄 책장 팝업 폼의 위치를 중앙으로
        /// </summary>
        private void ShelfListForm_Load(object sender, EventArgs e)
        {
            // Centers on the parent. A 1000x600 parent at (100, 50) and this 200x270 popup give
            // (100 + 400, 50 + 165) = (500, 215). A popup larger than the parent is placed left of
            // or above it.
            Int32 x = mParentX + (mParentW - this.Width) / 2;
            Int32 y = mParentY + (mParentH - this.Height) / 2;

            this.Location = new Point(x, y);

            show();
        }

        /// <summary>
        /// 책장 목록의 정보를 화면에 반영
        /// </summary>
        public void show()
        {
            mShelfList.Clear();

            if (IsMoveBook) //책 이동일 경우 책장 정보 생성
            {
                List<ShelfInfo> shelfInfoList = ShelfManager.getInstance().getShelfList();
                // idx counts every shelf, skipped or not, so SelectedShelfOrder is a position in
                // the manager's list, not in mShelfList. With [Secret, A, B] and order 1, only B is
                // listed.
                int idx = 0;

                foreach (ShelfInfo si in shelfInfoList)
                {
                    // When moving a book, the secret shelf and the book's current shelf are never
                    // offered. An order of -1 matches no position.
                    if (si.getShelfType() != EmShelfType.Secret && idx != SelectedShelfOrder)
                    {
                        mShelfList.Add(si);
                    }

                    idx++;
                }
            }
            else //나머지의 경우 책장 정보 생성
            {
                // Otherwise every shelf is offered, the secret one included.
                foreach (ShelfInfo si in ShelfManager.getInstance().getShelfList())
                {
                    mShelfList.Add(si);
                }
            }

            //반영
            foreach (ShelfInfo si in mShelfList)
            {
                // Each item and its 1-pixel divider are 160 pixels wide, so in the 200-pixel flow
                // panel each one wraps onto its own row.
                ShelfItemPanel item = new ShelfItemPanel(si);

                item.BackColor = Color.Transparent;
                item.BorderStyle = BorderStyle.None;
                item.Name = "bookItemView";
                item.Size = new System.Drawing.Size(160, 30);
                item.MouseClick += new MouseEventHandler(ShelfItemView_MouseClick);
                
                Label lbl = new Label();
                lbl.Font = new System.Drawing.Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
                lbl.ForeColor = Color.FromArgb(112, 112, 112);
                lbl.Size = new System.Drawing.Size(160, 20);
                lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                lbl.AutoSize = false;
                lbl.Text = si.getName();
                // The label covers most of the item and takes its clicks, so it needs its own
                // handler to select the shelf.
                lbl.MouseClick += new MouseEventHandler(ShelfTitleView_MouseClick);
                item.Controls.Add(lbl);

                ShelfListLat.Controls.Add(item);

                System.Windows.Forms.Panel panel = new System.Windows.Forms.Panel();
                panel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(218)))), ((int)(((byte)(229)))));
                panel.BorderStyle = System.Windows.Forms.BorderStyle.None;
                panel.Name = "bookItemView";
                panel.Size = new System.Drawing.Size(160, 1);

                ShelfListLat.Controls.Add(panel);
                 
            }

        }

        /// <summary>
        /// 책장 팝업 폼에서 해당 책장의 ShelfType를 선택했을때 책장 선택 이벤트
        /// </summary>
        private void ShelfItemView_MouseClick(object sender, EventArgs e)
        {
            ShelfItemPanel selectedItem = (ShelfItemPanel)sender;
            SelectedShelfItem = selectedItem.ShelfItem; //선택된 ShelfType 정보표현

            // Set only when a shelf is picked. Closing with the button leaves this flag and
            // SelectedShelfItem unchanged.
            IsRefreshShelfLayout = true;

            this.Close(); //선택 후 자신을 닫는다.
        }

        /// <summary>
        /// 책장 팝업 폼에서 해당 책장의 이름(Title)을 선택했을때 책장 선택 이벤트
        /// </summary>
        private void ShelfTitleView_MouseClick(object sender, EventArgs e)
        {
            // The label's parent is the ShelfItemPanel it was added to in show().
            ShelfItemPanel selectedItem = (ShelfItemPanel)((Label)sender).Parent;
            
            SelectedShelfItem = selectedItem.ShelfItem;

            IsRefreshShelfLayout = true;

            this.Close();
        }

        /// <summary>
        /// 책장 목록 닫기
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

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
            this.ShelfListLat = new System.Windows.Forms.FlowLayoutPanel();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ShelfListLat
            // 
            this.ShelfListLat.AutoScroll = true;
            this.ShelfListLat.Location = new System.Drawing.Point(1, 1);
            this.ShelfListLat.Margin = new System.Windows.Forms.Padding(0);
            this.ShelfListLat.Name = "ShelfListLat";
            this.ShelfListLat.Size = new System.Drawing.Size(200, 200);
            this.ShelfListLat.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(50, 227);
            this.button1.Margin = new System.Windows.Forms.Padding(0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "닫기";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.ShelfListLat);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 270);
            this.panel1.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.panel2.Location = new System.Drawing.Point(0, 202);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(200, 1);
            this.panel2.TabIndex = 5;
            // 
            // ShelfListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(200, 270);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ShelfListForm";
            this.Text = "ShelfListForm";
            this.Load += new System.EventHandler(this.ShelfListForm_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
