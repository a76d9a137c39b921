/*
 * Exchanges a user id, a book code and an OTP for a book record. The three values are posted
 * encrypted to DownloadBookInfoByOtp, and the JSON reply becomes a Book. If BookPool already holds
 * a book with the same key, that pooled object is returned; otherwise the new Book is added to the
 * buy list and returned. null means the reply was empty, was not JSON, had no book member, or held
 * no non-null entries.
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
    public class RequestDownloadbookInfoByOtpPrcl : PostMethod
    {
        private string UserId;
        private string BookCode;
        private string OTP;

        public RequestDownloadbookInfoByOtpPrcl(string userId, string strBookCode,string strOTP)
        {
            UserId = userId;
            BookCode = strBookCode;
            OTP = strOTP;
        }

        /// <summary>
        /// Returns null when the request fails, because execute then leaves the buffer empty.
        /// </summary>
        public Book action()
        {

            StringBuilder strResult = new StringBuilder();

            this.execute(strResult, ReaderManager.getInstance(), NetPath.DownloadBookInfoByOtp);

            return this.parseResponseData(strResult);
        }

        public override void addBody(StringBuilder postParams, ReaderManager mgr)
        {

            string seed = Calrorex.getSeedKey();

            postParams.Append("ID=");
            postParams.Append(Calrorex.urlEncode(Calrorex.Encrypt(this.UserId, seed)));

            postParams.Append("&BookCode=");
            postParams.Append(Calrorex.urlEncode(Calrorex.Encrypt(this.BookCode, seed)));

            postParams.Append("&OTP=");
            postParams.Append(Calrorex.urlEncode(Calrorex.Encrypt(this.OTP, seed)));

        }

        /// <summary>
        /// Only the first non-null entry of the book array is used, because the loop returns on it.
        /// For example, a reply listing two books yields the first and ignores the second.
        /// </summary>
        private Book parseResponseData(StringBuilder sbResult)
        {

            BookPool bookPool = BookPool.getInstance();

            if (sbResult.Length == 0)
                return null;

            JObject obj;
            try
            {
                obj = JObject.Parse(sbResult.ToString());
            }
            catch (Exception)
            {
                return null;
            }

            try
            {
                int TotalCount = int.Parse((String)obj["TotalCount"]);
            }
            catch (Exception e)
            {
            }


            if (obj["book"] == null)
                return null;

            JArray arr = JArray.Parse(obj["book"].ToString());

            foreach (JObject arrObj in arr)
            {
                if (arrObj != null)
                {
                    string strImageUrl = arrObj.SelectToken("imageUrl")?.ToString();
                    string strBookKey = arrObj.SelectToken("bookNo")?.ToString();
                    string strBookName = arrObj.SelectToken("bookName")?.ToString();
                    // Only literal <b> and </b> tags are removed, whereas BuyListPrcl strips HTML
                    // through Utility.extractPlainTextFromHtmltag. A null name stays null and
                    // becomes an empty title below.
                    strBookName = strBookName?.Replace("<b>", "").Replace("</b>", "");
                    if (strBookName != null && strBookName.IndexOf("&") >= 0)
                        strBookName = HtmlEntity.DeEntitize(strBookName);                    
                    string strBookWriter = arrObj.SelectToken("bookWriter")?.ToString();
                    string strPublishCompany = arrObj.SelectToken("publishCompany")?.ToString();
                    string strBookCode = arrObj.SelectToken("bookCode")?.ToString();
                    string strBookBuyDate = arrObj.SelectToken("buyDate")?.ToString();
                    string strIsRental = arrObj.SelectToken("isRental")?.ToString();
                    string strRentalEndDate = arrObj.SelectToken("rentalEndDate")?.ToString();
                    string strRentalEndDateKey = arrObj.SelectToken("keyValue")?.ToString();
                    // The string cast gives null for a missing token or a JSON null, and either
                    // one falls back to EPUB below.
                    string strIsExEbook = (string)arrObj.SelectToken("isExEbook");

                    Book book = new Book();
                    book.setOwnerId(this.UserId);
                    book.setGoodsType(EmGoodsType.ONE_VOLUME);

                    book.setThumbImageServerPath(strImageUrl == null ? "" : strImageUrl);
                    book.setBookKey(strBookKey == null ? "" : strBookKey);
                    book.setTitle(strBookName == null ? "" : strBookName);
                    book.setAuthor(strBookWriter == null ? "" : strBookWriter);
                    book.setPublisher(strPublishCompany == null ? "" : strPublishCompany);
                    book.setBookCode(strBookCode == null ? "" : strBookCode);
                    book.setBuyDate(strBookBuyDate == null ? "" : strBookBuyDate);
                    if (strIsRental != null)
                        book.setBuyType(strIsRental.Equals("Y") ? EmBuyType.Lending : EmBuyType.Own);
                    book.setRODate(strRentalEndDate == null ? "" : strRentalEndDate);
                    book.setROKey(strRentalEndDateKey == null ? "" : strRentalEndDateKey);
                    if (strIsExEbook == null)
                        book.setViewerType(EmBookViewerType.EPUB);
                    else
                        book.setViewerType(strIsExEbook.Equals("Y") ? EmBookViewerType.PDF : EmBookViewerType.EPUB);


                    // When a match is found, the pooled Book is returned as is; nothing from this
                    // reply, including a new ROKey, is copied onto it.
                    Book findBook = bookPool.getBook(strBookKey);
                    if (findBook == null)
                    {
                        bookPool.addBuyBookItem(book);
                        return book;
                    }
                    else
                    {
                        return findBook;
                    }

                }
            }


            return null;
        }

    }
}
