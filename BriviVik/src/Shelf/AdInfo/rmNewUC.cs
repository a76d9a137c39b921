/*
 * Turns a JSON array of book entries into crmEbookUC cards laid out in a flow panel, five to a
 * row.
 */
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BriviVik.Shelf.AdInfo
{
    public partial class rmNewUC : UserControl
    {
        public rmNewUC()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// inarrLen must not exceed the array's count, since ebookList is indexed by i; each JSON
        /// field is read as a string.
        /// </summary>
        public void setrmNewUC(int inHeight, int inarrLen, JArray inBannerTopJarray)
        {
            Height = inHeight;

            //json에서 불러옴.
            var ebookList = inBannerTopJarray.Select(p => new rmNewEbooks
            {
                ebookLink = (string)p["ebookLink"],
                ebookName = (string)p["ebookName"],
                ebookExTF = (string)p["ebookExTF"],
                ebookAdultTF = (string)p["ebookAdultTF"],
                ebookKinds = (string)p["ebookKinds"],
                ebook10PerTF = (string)p["ebook10PerTF"],
                ebookRecomTF = (string)p["ebookRecomTF"],
                writerName = (string)p["writerName"],
                imgURL = (string)p["imgURL"]
            }).ToList();
            
            
            // c counts cards from 1; every fifth card gets right margin 0 and the rest get 68.
            // With 125-wide cards a row takes 5*125 + 4*68 = 897 pixels, which fits the 900-wide
            // panel, so the flow wraps after each fifth card.
            int c = 1;
            for (int i = 0; i < inarrLen; i++)
            {
                crmEbookUC uc_book = new crmEbookUC();
                // The card joins the panel before it is filled, so its margin is set while it is
                // already in the flow.
                rmNewFPanel.Controls.Add(uc_book);

                if (c % 5 == 0)
                {
                    uc_book.setcrmEbookUC(0, ebookList[i].ebookLink, ebookList[i].ebookName, 
                        ebookList[i].ebookExTF, ebookList[i].ebookAdultTF, ebookList[i].ebookKinds,
                        ebookList[i].ebook10PerTF, ebookList[i].ebookRecomTF, ebookList[i].writerName, 
                        ebookList[i].imgURL);
                    c++;
                }
                else
                {
                    uc_book.setcrmEbookUC(68, ebookList[i].ebookLink, ebookList[i].ebookName,
                       ebookList[i].ebookExTF, ebookList[i].ebookAdultTF, ebookList[i].ebookKinds, 
                       ebookList[i].ebook10PerTF, ebookList[i].ebookRecomTF, ebookList[i].writerName, 
                       ebookList[i].imgURL);
                    c++;
                }
            }
            ebookList.Clear();
        }
        
    }
}
