/*
 * Sends a record that a user opened a book: the user id and book number are encrypted with a seed
 * key, URL-encoded and posted. action returns true whatever the reply contains.
 */
using System;
using System.Text;
using Newtonsoft.Json.Linq;
using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;

namespace BriviVik.Protocol {
	public class SendOpenBookLogPrcl : PostMethod {
		string Id = "";
		string BookNo = "";

		public SendOpenBookLogPrcl(string id, string bookNo) {
			Id = id;
			BookNo = bookNo;
		}

		public bool action() {
			StringBuilder sbResultMsg = new StringBuilder();
			execute(sbResultMsg, ReaderManager.getInstance(), NetPath.SendOpenBookLog);
			parseResponseData(sbResultMsg);
			return true;
		}
		
		public override void addBody(StringBuilder postParams, ReaderManager mgr) {
			string strKey = Libs.Allebex.DRM.Calrorex.getSeedKey();
			// One seed key encrypts both values, giving a body shaped as "ID=...&bookNo=...".
			postParams.Append("ID=");
			postParams.Append(Libs.Allebex.DRM.Calrorex.urlEncode(Libs.Allebex.DRM.Calrorex.Encrypt(Id, strKey)));
			postParams.Append("&bookNo=");
			postParams.Append(Libs.Allebex.DRM.Calrorex.urlEncode(Libs.Allebex.DRM.Calrorex.Encrypt(BookNo, strKey)));
		}
		
		int parseResponseData(StringBuilder sbResult) {
			try {
				// An empty or non-JSON reply makes JObject.Parse throw, and the log is not checked.
				JObject itemCurrPage = JObject.Parse(sbResult.ToString());
				string chkResult = (string) itemCurrPage["chkResult"];
				if(chkResult != null) {
					chkResult.Equals("Y");
				}
				
			}
			catch (Exception e) {}
			// Returns 0 in every case, including when parsing threw.
			return 0;
		}
	}
}
