/*
 * Checks the app version with a GET to NetPath.WindowsAppVersionCheck and copies the server's
 * version data into the ReaderManager singleton. action runs the request and then
 * parseResponseData, which returns 0 on success and 100 on any failure. action turns that code
 * into true or false.
 */
using System;
using System.Text;

using BriviVik.Mgmt;
using Newtonsoft.Json.Linq;

namespace BriviVik.Protocol
{
    public class AppVerChkPrcl : Prcl
    {
        public bool action()
        {
            String url = NetPath.WindowsAppVersionCheck;
            StringBuilder sb = new StringBuilder();

            GetMethod method = new GetMethod();

            if (!method.execute(sb, ReaderManager.getInstance(), url))
                return false;

            if (parseResponseData(sb) != 0)
                return false;

            return true;
        }

        private int parseResponseData(StringBuilder sbResult)
        {
            if (sbResult.ToString().Equals(""))
            {
                return 100;
            }

            JObject json = null;

            try
            {
                if (sbResult.Length == 0)
                {
                    return 100;
                }

                json = JObject.Parse(sbResult.ToString());
            }
            catch (Exception)
            {
                json = null;
                return 100;
            }

            if (json == null)
            {
                return 100;
            }

            try
            {
                ReaderManager mgMgr = ReaderManager.getInstance();
                // A missing key makes SelectToken return null, so ToString throws and the catch
                // yields 100. A non-numeric code makes Int32.Parse throw the same way: for
                // example, currentVersionCode "12" stores 12, but "1.2" fails.
                String appVer = json.SelectToken("currentVersionName").ToString();
                String appVerCode = json.SelectToken("currentVersionCode").ToString();
                String appForceVer = json.SelectToken("emergencyVersionName").ToString();
                String appForceVerCode = json.SelectToken("emergencyVersionCode").ToString();
                String downloadUrl = json.SelectToken("downloadFileUrl").ToString();

                // The setters run in order, so if the Parse of emergencyVersionCode fails, the
                // three values before it are already stored.
                mgMgr.setAppSvrVerName(appVer == null ? "" : appVer);
                mgMgr.setAppSvrVerCode(appVerCode == null ? 0 : Int32.Parse(appVerCode));
                mgMgr.setAppForceVerName(appForceVer == null ? "" : appForceVer);
                mgMgr.setAppForceVerCode(appForceVerCode == null ? 0 : Int32.Parse(appForceVerCode));
                mgMgr.setAppDownloadUrl(downloadUrl == null ? "" : downloadUrl);

                return 0;
            }
            catch (Exception)
            {
            }

            return 100;
        }
    }
}
