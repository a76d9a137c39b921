/*
 * Checks a user id and password against the login endpoint. Both values are encrypted, URL-encoded
 * and appended to NetPath.Login as a GET query. The JSON reply is reduced to a result code, and
 * Prcl.parseResultCode turns that code into true, or into false plus a message in sbResultMsg.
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
    public class LoginPrcl : Prcl
    {
        public LoginPrcl()
        {

        }

        public bool action(StringBuilder sbResultMsg, string id, string pwd)
        {
            string requestUrl = NetPath.Login;

            requestUrl += "ID=";

            // Each value gets its own getSeedKey call, whereas the POST classes share one seed
            // across a whole body.
            requestUrl += URLEncoder.encode(Calrorex.Encrypt(id, Calrorex.getSeedKey()));

            requestUrl += "&PWD=";

            requestUrl += URLEncoder.encode(Calrorex.Encrypt(pwd, Calrorex.getSeedKey()));

            StringBuilder strResult = new StringBuilder();
            GetMethod getM = new GetMethod();

            if (getM.execute(strResult, ReaderManager.getInstance(), requestUrl) == false)
                return false;

            int resultCode = this.parseResponseData(strResult);
            bool result = this.parseResultCode(sbResultMsg, resultCode);

            return result;
        }

        /// <summary>
        /// Returns 0 when userChkResult is "Y" and 11 for any other value. It returns 100 for an
        /// empty reply, for bad JSON, and for a missing or non-scalar userChkResult, because the
        /// cast or ToString then throws and is caught. For example, userChkResult "N" gives 11,
        /// which parseResultCode turns into false with the failure message.
        /// </summary>
        private int parseResponseData(StringBuilder sbResult)
        {
            string result = sbResult.ToString();

            if (result.Equals(""))
                return 100;

            try
            {
                return ((JValue)JObject.Parse(result)["userChkResult"]).ToString().Equals("Y") ? 0 : 11;

            }
            catch (Exception e)
            {
            }

            return 100;


        }
    }
}
