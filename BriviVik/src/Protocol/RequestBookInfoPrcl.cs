/*
 * Fetches server details for a single book by user id and book code and copies them onto a Book
 * the caller already holds. action posts the encrypted ID and BookCode through PostMethod.execute.
 * parseResponseData then walks the book array in the JSON reply and overwrites only the fields
 * that are present. Unlike the list classes, it adds nothing to BookPool and only changes the Book
 * passed in.
 */
using System;
using System.Text;

using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using Newtonsoft.Json.Linq;
using BriviVik.Libs;
using BriviVik.Libs.Allebex.DRM;

namespace BriviVik.Protocol
{
    public class RequestBookInfoPrcl : PostMethod
    {
        /// <summary>
        /// The Book is updated in place, so the caller sees the changes through its own reference
        /// after action returns.
        /// </summary>
        private Book BkItem;
        private string Id="";
        private string BookCode = "";

        public RequestBookInfoPrcl(Book bk, string id,string bookCode)
        {
            this.BkItem = bk;
            this.Id = id;
            this.BookCode = bookCode;
        }
        /// <summary>
        /// True only when the reply parses and has a book member; a failed request shows up as an
        /// empty reply and code 100.
        /// </summary>
        public bool action()
        {
            StringBuilder strResult = new StringBuilder();

            this.execute(strResult, ReaderManager.getInstance(), NetPath.RequestOneBookInfo);

            return this.parseResponseData( strResult ) == 0;
        }

        public override void addBody(StringBuilder postParams, ReaderManager mgr)
        {

            string seed = Calrorex.getSeedKey();

            postParams.Append("ID=");
            postParams.Append(Calrorex.urlEncode(Calrorex.Encrypt(this.Id, seed)));

            postParams.Append("&BookCode=");
            postParams.Append(Calrorex.urlEncode(Calrorex.Encrypt(this.BookCode, seed)));

        }

        /// <summary>
        /// Returns 0 or 100, like the buy-list parser. If book holds several entries, each is
        /// applied in turn to the same Book, so later entries overwrite earlier ones field by
        /// field.
        /// </summary>
        private int parseResponseData(StringBuilder sbResult)
        {

            BookPool bookPool = BookPool.getInstance();

            if (sbResult.Length == 0)
                return 100;

            JObject obj;
            try
            {
                obj = JObject.Parse(sbResult.ToString());
            }
            catch (Exception)
            {
                return 100;
            }

            // A missing dataConfirm throws at ToString and is caught, so it never stops the parse.
            try
            {
                string confirm = obj.SelectToken("dataConfirm").ToString();
                if( confirm != null )
                {
                    bool bConf = confirm.Equals("Y");
                }
            }
            catch (Exception e)
            {
            }

            if (obj["book"] == null)
                return 100;

            JArray arr = JArray.Parse( obj["book"].ToString() );

            foreach (JObject arrObj in arr)
            {
                if (arrObj != null)
                {
                    string strImageUrl = arrObj.SelectToken("imageUrl")?.ToString();
                    string strBookKey = arrObj.SelectToken("bookNo")?.ToString();
                    string strBookName = arrObj.SelectToken("bookName")?.ToString();
                    string strBookWriter = arrObj.SelectToken("bookWriter")?.ToString();
                    string strPublishCompany = arrObj.SelectToken("publishCompany")?.ToString();
                    string strBookCode = arrObj.SelectToken("bookCode")?.ToString();
                    string strBookContent = arrObj.SelectToken("bookContent")?.ToString();

                    // bookContent is URL-decoded before it is stored; BuyListPrcl applies
                    // urlEncode to the same field instead.
                    if( strBookContent != null )
                    {
                        strBookContent = Calrorex.urlDecode(strBookContent);
                    }
                    string strBookBuyDate = arrObj.SelectToken("buyDate")?.ToString();
                    string strIsRental = arrObj.SelectToken("isRental")?.ToString();
                    string strRentalEndDate = arrObj.SelectToken("rentalEndDate")?.ToString();
                    string strRentalEndDateKey = arrObj.SelectToken("keyValue")?.ToString();

                    // Each setter runs only for a present field, so a partial reply keeps the data
                    // the Book already had.
                    if( strImageUrl != null )
                    {
                        this.BkItem.setThumbImageServerPath(strImageUrl);
                    }
                    if( strBookKey != null )
                    {
                        this.BkItem.setBookKey(strBookKey);
                    }
                    if( strBookName != null )
                    {
                        this.BkItem.setTitle(strBookName);
                    }
                    if( strBookWriter != null )
                    {
                        this.BkItem.setAuthor(strBookWriter);
                    }
                    if( strPublishCompany != null )
                    {
                        this.BkItem.setPublisher(strPublishCompany);
                    }
                    if( strBookCode != null )
                    {
                        this.BkItem.setBookCode(strBookCode);
                    }
                    if( strBookContent != null )
                    {
                        this.BkItem.setDescription(strBookContent);
                    }
                    if( strBookBuyDate != null )
                    {
                        this.BkItem.setBuyDate(strBookBuyDate);
                    }
                    if( strIsRental != null )
                    {
                        this.BkItem.setBuyType(strIsRental.Equals("Y") ? EmBuyType.Lending : EmBuyType.Own);
                    }
                    if( strRentalEndDate != null )
                    {
                        this.BkItem.setRODate(strRentalEndDate);
                    }
                    // A present keyValue also sets RegTimes from Utility.getTimeByCurrent; no
                    // other field touches it.
                    if( strRentalEndDateKey != null )
                    {
                        this.BkItem.setROKey(strRentalEndDateKey);
                        this.BkItem.setRegTimes( Mgmt.Utility.getTimeByCurrent() );
                    }
                }
            }

            return 0;
        }

    }
}
