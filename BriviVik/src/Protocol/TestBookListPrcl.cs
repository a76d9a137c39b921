/*
 * Requests one page of a user's purchased-book list, or a search within it when a search word is
 * given, and loads the reply into the shared BookPool. The constructor fixes the mode. With a
 * non-empty word, the total goes to SearchBookTotalSize and the books to the pool's search set.
 * Otherwise the total goes to BuyBookTotalSize and the books to the purchased items. Each parsed
 * book's key is also appended to the caller's list. parseResponseData returns 0 on success and 100
 * when the reply is empty, is not JSON or lacks "books"; action turns that into true or false.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Newtonsoft.Json.Linq;

using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;

namespace BriviVik.Protocol {
	public class TestBookListPrcl : PostMethod {
		string Id = "";
		int PageIndex = 0;
		int ItemCntPerPage = 50;
		string SearchWord = "";
		bool IsSearchBook = false;
		public int ResultValue_TotalSize = 0;

		public TestBookListPrcl(string id, string searchWord, int nPageIndex, int nItemCntPerPage) {
			Id = id;
			PageIndex = nPageIndex;
			ItemCntPerPage = nItemCntPerPage;
			SearchWord = searchWord;
			// Set once here; it picks both the total field and the pool set used while parsing.
			IsSearchBook = SearchWord.Equals("")? false : true;
		}

		public bool action(StringBuilder sbResultMsg, List<string> bookKeyList) {
			ResultValue_TotalSize = 0;
			StringBuilder sbResult = new StringBuilder();
			
			execute(sbResult, ReaderManager.getInstance(), NetPath.BuyEbookAlphaTestList);
			return parseResponseData(sbResult, bookKeyList) == 0;
		}
		
		public override void addBody(StringBuilder postParams, ReaderManager mgr) {
			string strKey = Libs.Allebex.DRM.Calrorex.getSeedKey();
			postParams.Append("ID=");
			postParams.Append(Libs.Allebex.DRM.Calrorex.urlEncode(Libs.Allebex.DRM.Calrorex.Encrypt(Id, strKey)));
			postParams.Append("&pageNum=");
			// Page number and size are sent as decimal text before encryption. For example, page 2
			// is sent as the encryption of "2".
			postParams.Append(Libs.Allebex.DRM.Calrorex.urlEncode(Libs.Allebex.DRM.Calrorex.Encrypt(PageIndex.ToString(), strKey)));
			postParams.Append("&pageSize=");
			postParams.Append(Libs.Allebex.DRM.Calrorex.urlEncode(Libs.Allebex.DRM.Calrorex.Encrypt(ItemCntPerPage.ToString(), strKey)));
			postParams.Append("&searchText=");
			// With no search word, "searchText=" is sent with an empty value and nothing is
			// encrypted.
			if (SearchWord.Equals(""))
				postParams.Append("");
			else
				postParams.Append(Libs.Allebex.DRM.Calrorex.urlEncode(Libs.Allebex.DRM.Calrorex.Encrypt(SearchWord, strKey)));
		}
		
		int parseResponseData(StringBuilder sbResult, List<string> bookKeyList) {
			BookPool bp = BookPool.getInstance();
			if (sbResult.Length == 0) return 100;
			
			JObject itemCurrPage;
			try {
				itemCurrPage = JObject.Parse(sbResult.ToString());
			}
			catch (Exception) {
				return 100;
			}
			try {
				// A missing or non-numeric "totalCount" throws and is caught, so the earlier total
				// stays in place.
				if (IsSearchBook)
					 bp.SearchBookTotalSize = int.Parse((string) itemCurrPage["totalCount"]);
				else
					bp.BuyBookTotalSize = int.Parse((string) itemCurrPage["totalCount"]);
			}
			catch (Exception e) {}
			try {
				int i = int.Parse((string) itemCurrPage["currentPageCount"]);
			}
			catch (Exception e) {}

			// Returning 100 here still leaves any total parsed above stored in the pool.
			if (itemCurrPage["books"] == null) return 100;
			JArray a = JArray.Parse(itemCurrPage["books"].ToString());
			foreach (JObject item in a) {
				if (item == null)
					continue;
				
				string _imageURL = item.SelectToken("imageURL")?.ToString();
				string _bookName = item.SelectToken("bookName")?.ToString();
				string _bookWriter = item.SelectToken("bookWriter")?.ToString();
				string _publishCompany = item.SelectToken("publishCompany")?.ToString();
				string _bookCode = item.SelectToken("bookCode")?.ToString();
				string _keyValue = item.SelectToken("keyValue")?.ToString();
				
				Book tmpBook = new Book();
				tmpBook.setOwnerId(Id);
				tmpBook.setGoodsType(EmGoodsType.ONE_VOLUME);
				tmpBook.setThumbImageServerPath(_imageURL == null? "" : _imageURL);
				// The reply carries no bookNo, so bookCode serves as both the book key and the
				// book code.
				tmpBook.setBookKey(_bookCode == null? "" : _bookCode);
				tmpBook.setTitle(_bookName == null? "" : _bookName);
				tmpBook.setAuthor(_bookWriter == null? "" : _bookWriter);
				tmpBook.setPublisher(_publishCompany == null? "" : _publishCompany);
				tmpBook.setBookCode(_bookCode == null? "" : _bookCode);
				tmpBook.setROKey(_keyValue == null? "" : _keyValue);
				
				if (IsSearchBook) {
					// Keys are appended in reply order, and this code does not filter duplicates.
					bookKeyList.Add(tmpBook.getBookKey());
					bp.addSearchBook(tmpBook);
				}
				else {
					bookKeyList.Add(tmpBook.getBookKey());
					bp.addBuyBookItem(tmpBook);
				}
			}
			return 0;
		}
	}
}
