/*
 * Requests details of one book for a user and turns the JSON reply into a Book shared through the
 * BookPool. addBody supplies the form body: the user id and book code, each encrypted with a seed
 * key and URL-encoded. action runs the request through execute and hands the collected reply to
 * parseResponseData. That method records the reply's "dataConfirm" flag in RValue_ExistBookFile,
 * then builds a Book from the first entry of the "book" array. If the pool already has a book with
 * that bookNo, the pooled book is returned instead and the new one is dropped. Otherwise the new
 * Book is added to the pool's purchased items and returned.
 */
using System;
using System.Text;
using Newtonsoft.Json.Linq;

using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;

// 북 정보를 가져온다.
namespace BriviVik.Protocol {
	public class RequestOneBkInfoByAlphaTest : PostMethod {
		private string UserId = "";
		private string BookCode = "";
		/// <summary>
		/// Becomes true only when "dataConfirm" is "Y". If the field is missing, the value left by
		/// an earlier call on this object is kept.
		/// </summary>
		public bool RValue_ExistBookFile = false;

		public RequestOneBkInfoByAlphaTest(string userId, string strBookCode) {
			UserId = userId;
			BookCode = strBookCode;
		}

		/// <summary>
		/// Returns null when the reply is empty or not JSON, or its "book" array is missing or has no
		/// object entries.
		/// </summary>
		public Book action() {
			StringBuilder sbResult = new StringBuilder();
			execute(sbResult, ReaderManager.getInstance(), NetPath.RequestOneBkInfoByAlphaTest);
			return parseResponseData(sbResult);
		}
		
		public override void addBody(StringBuilder postParams, ReaderManager mgr) {
			// One seed key encrypts both values, giving a body shaped as "ID=...&BookCode=...".
			string strKey = BriviVik.Libs.Allebex.DRM.Calrorex.getSeedKey();
			postParams.Append("ID=");
			postParams.Append(BriviVik.Libs.Allebex.DRM.Calrorex.urlEncode(BriviVik.Libs.Allebex.DRM.Calrorex.Encrypt(UserId, strKey)));
			postParams.Append("&BookCode=");
			postParams.Append(BriviVik.Libs.Allebex.DRM.Calrorex.urlEncode(BriviVik.Libs.Allebex.DRM.Calrorex.Encrypt(BookCode, strKey)));
		}
		
		private Book parseResponseData(StringBuilder sbResult) {
			BookPool bp = BookPool.getInstance();
			if (sbResult.Length == 0)
				return null;
			
			JObject itemCurrPage;
			try {
				itemCurrPage = JObject.Parse(sbResult.ToString());
			}
			catch (Exception) {
				return null;
			}
			try {
				// A missing "dataConfirm" casts to null, so Equals throws; the catch leaves the
				// flag unchanged.
				RValue_ExistBookFile = ((string) itemCurrPage["dataConfirm"]).Equals("Y");
			}
			catch (Exception e) {}
			
			if (itemCurrPage["book"] == null)
				return null;
			// The array is parsed again from its JSON text. A "book" value that is not an array
			// makes JArray.Parse throw out of this method.
			JArray a = JArray.Parse(itemCurrPage["book"].ToString());
			// Only one entry is used, since the loop body returns on its first completed pass.
			foreach (JObject item in a) {
				if (item == null)
					continue;
				
				string _imageUrl = item.SelectToken("imageUrl")?.ToString();
				string _bookNo = item.SelectToken("bookNo")?.ToString();
				string _bookName = item.SelectToken("bookName")?.ToString();
				// Bold tags are stripped first. The title is passed to HtmlEntity.DeEntitize only
				// when it contains an '&'.
				_bookName = _bookName?.Replace("<b>", "").Replace("</b>", "");
				if( _bookName != null && _bookName.IndexOf("&") >= 0) {
					_bookName = BriviVik.Libs.HtmlEntity.DeEntitize(_bookName);
				}
				string _bookWriter = item.SelectToken("bookWriter")?.ToString();
				string _publishCompany = item.SelectToken("publishCompany")?.ToString();
				string _bookCode = item.SelectToken("bookCode")?.ToString();
				string _buyDate = item.SelectToken("buyDate")?.ToString();
				string _isRental = item.SelectToken("isRental")?.ToString();
				string _rentalEndDate = item.SelectToken("rentalEndDate")?.ToString();
				string _keyValue = item.SelectToken("keyValue")?.ToString();
				string _exEbookFlag = item.SelectToken("isExEbook")?.ToString();

				Book tmpBook = new Book();
				tmpBook.setOwnerId(UserId);
				tmpBook.setGoodsType(EmGoodsType.ONE_VOLUME);
				// Every missing text field is stored as an empty string rather than null.
				tmpBook.setThumbImageServerPath(_imageUrl == null? "" : _imageUrl);
				// bookNo becomes the book key; the pool lookup below uses the same value.
				tmpBook.setBookKey(_bookNo == null? "" : _bookNo);
				tmpBook.setTitle(_bookName == null? "" : _bookName);
				tmpBook.setAuthor(_bookWriter == null? "" : _bookWriter);
				tmpBook.setPublisher(_publishCompany == null? "" : _publishCompany);
				tmpBook.setBookCode(_bookCode == null? "" : _bookCode);
				tmpBook.setBuyDate(_buyDate == null? "" : _buyDate);
				// "Y" means Lending and any other value means Own. A missing field leaves the
				// Book's default buy type.
				if( _isRental != null) {
					tmpBook.setBuyType(_isRental.Equals("Y")? EmBuyType.Lending : EmBuyType.Own);
				}
				tmpBook.setRODate(_rentalEndDate == null? "" : _rentalEndDate);
				tmpBook.setROKey(_keyValue == null? "" : _keyValue);
				// A missing field or any value other than "Y" gives EPUB; only "Y" gives PDF.
				if( _exEbookFlag == null) {
					tmpBook.setViewerType(EmBookViewerType.EPUB);
				}
				else {
					tmpBook.setViewerType(_exEbookFlag.Equals("Y")? EmBookViewerType.PDF : EmBookViewerType.EPUB);
				}
				
				// A book already pooled wins, so the fields just parsed are discarded for it.
				Book addedBook = bp.getBook(_bookNo);
				if (addedBook == null) {
					bp.addBuyBookItem(tmpBook);
					return tmpBook;
				}
				else {
					return addedBook;
				}
			}
			return null;
		}
	}
}
