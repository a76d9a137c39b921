/*
 * Fetches one page of the user's purchased books, or of a search over them, and loads the results
 * into the shared BookPool. The caller builds a BuyListPrcl with the user id, an item range, a
 * sort order, a display style, a buy type and a search word, then calls action. action runs the
 * inherited PostMethod.execute, which calls back into addBody to build the encrypted form body;
 * parseResponseData then turns the JSON reply into Book objects. A non-empty search word sends
 * every BookPool write to the search side instead of the buy-list side: the total size, the last
 * number and the added books.
 */
using System;
using System.Collections.Generic;
using System.Text;

using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using Newtonsoft.Json.Linq;
using BriviVik.Libs;
using BriviVik.Libs.Allebex.DRM;

namespace BriviVik.Protocol
{
    public class BuyListPrcl : PostMethod
    {
        /// <summary>
        /// User id; it is sent encrypted as ID and set as the owner of each Book built from the
        /// reply.
        /// </summary>
        private string Id;
        /// <summary>
        /// ItemStartCnt and ItemEndCnt bound the requested page and go out as startNum and endNum
        /// in decimal text; their order is not checked here.
        /// </summary>
        private int ItemStartCnt;
        private int ItemEndCnt;

        /// <summary>
        /// Empty means a plain buy list; the parameterless constructor keeps it empty, so
        /// IsSearchBook stays false.
        /// </summary>
        private string SearchWord = "";

        private EmBookSort SortType;
        private EmBookDisplayStyle BookStyle;
        private EmBuyType BuyType;
        /// <summary>
        /// Set once in the constructor from SearchWord; parseResponseData reads it to choose
        /// between BookPool's search and buy-list members.
        /// </summary>
        private bool IsSearchBook;

        public int ResultValue_TotalSize = 0;


        public BuyListPrcl()
        {

        }

        /// <summary>
        /// A null searchWord throws at the Equals check below, so callers pass an empty string when
        /// there is no search.
        /// </summary>
        public BuyListPrcl(string id, int itemStartCnt, int itemEndCnt, EmBookSort emSortType, EmBookDisplayStyle emBookStyle, EmBuyType emBuyType, string searchWord)
        {
            this.Id = id;
            this.ItemStartCnt = itemStartCnt;
            this.ItemEndCnt = itemEndCnt;
            this.SortType = emSortType;
            this.BookStyle = emBookStyle;
            this.BuyType = emBuyType;
            this.SearchWord = searchWord;

            // Any non-empty word, even a single space, makes this a search request.
            this.IsSearchBook = SearchWord.Equals("") ? false : true;
        }

        /// <summary>
        /// Returns true only when the reply parses as JSON and has a books member. bookKeyList gets
        /// each parsed book key in reply order. If the request fails, strResult stays empty and the
        /// parser returns 100, so the result is false.
        /// </summary>
        public bool action(StringBuilder sbResultMsg, List<String> bookKeyList)
        {
            ResultValue_TotalSize = 0;

            StringBuilder strResult = new StringBuilder();

            // execute calls the overridden addBody, so every field must be set before this call.
            this.execute(strResult, ReaderManager.getInstance(), NetPath.BuyEbookList);

            if (this.parseResponseData(strResult, bookKeyList) != 0)
                return false;

            return true;
        }

        /// <summary>
        /// One getSeedKey call supplies the seed for every field in this body. Each value is
        /// encrypted with it and then URL-encoded. For example, ItemStartCnt 1 and ItemEndCnt 20 go
        /// out as the encrypted forms of "1" and "20".
        /// </summary>
        public override void addBody(StringBuilder postParams, ReaderManager mgr)
        {

            string seed = Calrorex.getSeedKey();

            postParams.Append("ID=");
            postParams.Append(Calrorex.urlEncode(Calrorex.Encrypt(this.Id, seed)));

            postParams.Append("&Sort=");
            // The enum values are sent as names from EnumConverter, not as their numbers.
            postParams.Append(Calrorex.urlEncode(Calrorex.Encrypt(EnumConverter.getName_EmBookSort((int)SortType), seed)));

            postParams.Append("&Style=");
            postParams.Append(Calrorex.urlEncode(Calrorex.Encrypt(EnumConverter.getName_EmBookDisplayStyle((int)BookStyle), seed)));

            postParams.Append("&ShowSet=");
            postParams.Append(Calrorex.urlEncode(Calrorex.Encrypt(EnumConverter.getName_EmBuyType((int)BuyType), seed)));

            postParams.Append("&startNum=");

            postParams.Append(Calrorex.urlEncode(Calrorex.Encrypt(this.ItemStartCnt.ToString(), seed)));

            postParams.Append("&endNum=");
            postParams.Append(Calrorex.urlEncode(Calrorex.Encrypt(this.ItemEndCnt.ToString(), seed)));

            // The SearchData key is always sent; for a plain buy list its value is left empty
            // rather than being an encrypted empty string.
            postParams.Append("&SearchData=");
            if (this.SearchWord.Equals(""))
            {
                postParams.Append("");
            }
            else
            {
                postParams.Append(Calrorex.urlEncode(Calrorex.Encrypt(this.SearchWord, seed)));
            }
        }

        /// <summary>
        /// Returns 0 on success and 100 when the reply is empty, is not JSON, or has no books
        /// member. TotalCount, CurrentPageCount and LastNum are optional: a missing or non-numeric
        /// value throws inside its own try, is caught, and leaves BookPool's earlier value in
        /// place.
        /// </summary>
        private int parseResponseData(StringBuilder sbResult, List<string> bookKeyList)
        {
            BookPool bookPool = BookPool.getInstance();
            String lastnum = "";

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

            try
            {
                if (this.IsSearchBook == true)
                    bookPool.SearchBookTotalSize = int.Parse((String)obj["TotalCount"]);
                else
                    bookPool.BuyBookTotalSize = int.Parse((String)obj["TotalCount"]);
            }
            catch (Exception e)
            {
            }

            try
            {
                int CurrentPageCount = int.Parse((String)obj["CurrentPageCount"]);
            }
            catch (Exception e)
            {
            }

            try
            {
                // LastNum is stored only when present, in the search slot or the buy-list slot
                // according to IsSearchBook.
                lastnum = (String)obj["LastNum"];
                if (lastnum != null)
                {
                    if (this.IsSearchBook == true)
                        bookPool.setSearchBookLastNumber(lastnum);
                    else
                        bookPool.setBuyBookLastNumber(lastnum);
                }

            }
            catch (Exception e)
            {
            }

            if (obj["books"] == null)
                return 100;

            // The books token must be a JSON array of objects; any other shape throws out of this
            // method instead of returning 100.
            JArray arr = JArray.Parse(obj["books"].ToString());

            foreach (JObject arrObj in arr)
            {
                if (arrObj != null)
                {
                    string strImageUrl = arrObj.SelectToken("imageUrl")?.ToString();
                    string strBookKey = arrObj.SelectToken("bookNo")?.ToString();
                    // Only bookName defaults to an empty string here, because the HTML stripping
                    // and the IndexOf below run on it directly.
                    string strBookName = arrObj.SelectToken("bookName")?.ToString() ?? "";
                    strBookName = Utility.extractPlainTextFromHtmltag(strBookName);
                    // Entities are decoded only when an ampersand is present; for example, a title
                    // holding "&amp;" comes out with a plain "&".
                    if (strBookName.IndexOf("&") >= 0)
                        strBookName = HtmlEntity.DeEntitize(strBookName);
                    string strBookWriter = arrObj.SelectToken("bookWriter")?.ToString();
                    string strPublishCompany = arrObj.SelectToken("publishCompany")?.ToString();
                    string strBookCode = arrObj.SelectToken("bookCode")?.ToString();
                    string strBookContent = arrObj.SelectToken("bookContent")?.ToString();
                    string strBookBuyDate = arrObj.SelectToken("buyDate")?.ToString();
                    string strIsRental = arrObj.SelectToken("isRental")?.ToString();
                    string strRentalEndDate = arrObj.SelectToken("rentalEndDate")?.ToString();
                    string strRentalEndDateKey = arrObj.SelectToken("keyValue")?.ToString();
                    string strIsExEbook = arrObj.SelectToken("isExEbook")?.ToString();

                    Book book = new Book();
                    book.setOwnerId(this.Id);
                    book.setGoodsType(EmGoodsType.ONE_VOLUME);

                    // Missing fields are set as empty strings rather than null.
                    book.setThumbImageServerPath(strImageUrl == null ? "" : strImageUrl);
                    book.setBookKey(strBookKey == null ? "" : strBookKey);
                    book.setTitle(strBookName == null ? "" : strBookName);
                    book.setAuthor(strBookWriter == null ? "" : strBookWriter);
                    book.setPublisher(strPublishCompany == null ? "" : strPublishCompany);
                    book.setBookCode(strBookCode == null ? "" : strBookCode);
                    if (strBookContent != null)
                    {
                        // The description is passed through urlEncode before it is stored;
                        // RequestBookInfoPrcl instead URL-decodes the same field.
                        book.setDescription(Calrorex.urlEncode(strBookContent));
                    }
                    book.setBuyDate(strBookBuyDate == null ? "" : strBookBuyDate);
                    // Only an exact "Y" means Lending and any other value means Own; a missing
                    // isRental leaves the buy type unset by this code.
                    if (strIsRental != null)
                        book.setBuyType(strIsRental.Equals("Y") ? EmBuyType.Lending : EmBuyType.Own);
                    book.setRODate(strRentalEndDate == null ? "" : strRentalEndDate);
                    book.setROKey(strRentalEndDateKey == null ? "" : strRentalEndDateKey);
                    // An isExEbook of "Y" selects the PDF viewer; a missing value or any other
                    // value falls back to EPUB.
                    if (strIsExEbook == null)
                        book.setViewerType(EmBookViewerType.EPUB);
                    else
                    {
                        book.setViewerType(strIsExEbook.Equals("Y") ? EmBookViewerType.PDF : EmBookViewerType.EPUB);
                    }
                    // Both branches add the key to bookKeyList, even when it is empty; only the
                    // BookPool target differs.
                    if (this.IsSearchBook == true)
                    {
                        bookKeyList.Add(book.getBookKey());
                        bookPool.addSearchBook(book);
                    }
                    else
                    {
                        bookKeyList.Add(book.getBookKey());
                        bookPool.addBuyBookItem(book);
                    }
                }
            }

            return 0;
        }
    }
}
