/*
 * Requests ad information for one ID. action posts to NetPath.AdInfo through the inherited
 * execute, with a body built by addBody, and writes any non-empty response text to
 * ConfigPath.AppBookAdFilePath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BriviVik.Libs.Allebex.DRM;
using BriviVik.Mgmt;
using Newtonsoft.Json.Linq;
using BriviVik.Shelf;
using BriviVik.Libs.Allebex;
using System.Data.SQLite;

namespace BriviVik.Protocol
{
    public class AdInfoPrcl : PostMethod
    {
        private String Id;

        public AdInfoPrcl(String id)
        {
            Id = id;
        }

        public bool action()
        {
            StringBuilder sb = new StringBuilder();
            
            // A failed request returns false before anything is written. An empty response still
            // returns true but saves nothing.
            if (!execute(sb, ReaderManager.getInstance(), NetPath.AdInfo))
            {
                return false;
            }

            if (!sb.ToString().Equals(""))
                Utility.saveFile(sb, ConfigPath.AppBookAdFilePath);

            return true;
        }

        /****************************************************
         * Protocol 처리 method.
         ****************************************************/
        public override void addBody(StringBuilder postParams, ReaderManager mgr)
        {
            String seedKey = Calrorex.getSeedKey();

            postParams.Append("ID=");
            // The ID is passed through Calrorex.Encrypt with the key from getSeedKey and is then
            // URL-encoded, forming the single form field ID=<value>.
            postParams.Append(Calrorex.urlEncode(Calrorex.Encrypt(Id, seedKey)));
        }

        private int parseResponseData(StringBuilder sbResult, List<String> bookKeyList)
        {
            int result = 0;

            return result;
        }
    }
}
