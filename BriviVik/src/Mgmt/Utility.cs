/*
 * Static helpers for splitting strings, formatting dates, handling file paths, working with files
 * and folders, stripping HTML to text and measuring text; none of them share state. Times are
 * passed as DateTime ticks: getTimeByCurrent and the getTimeBy parsers produce ticks, and the
 * getDateByTime formatters turn ticks back into text. The path helpers accept either slash kind,
 * and getAbsoluteFilePath combines extractFilePath and parseTokenStringBySlash to resolve a
 * relative path against the folder of a base file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Text.RegularExpressions;
using System.IO;
using System.Drawing;

namespace BriviVik.Mgmt
{
    /**
     *@brief 각종 유틸리티 함수 모음 클래스
     */
    public class Utility
    {
        public static List<string> parseTokenStringByAmpersand(String strMSG)
        {
            List<string> arr = new List<string>();

            // Split keeps empty entries, so "a&&b" gives three tokens with an empty one in the
            // middle, and an empty input gives a single empty token.
            string[] strArray = strMSG.Split('&');
            for (int i = 0; i < strArray.Length; i++)
            {
                arr.Add(strArray[i]);
            }

            return arr;
        }

        public static String getDateByTime_YYMMDD()
        {
            return System.DateTime.Now.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// time is in DateTime ticks (100-nanosecond units since 0001-01-01), not Unix
        /// milliseconds; the year is not zero-padded.
        /// </summary>
        public static String getDateByTime_YYMMDD(long time)
        {
            System.DateTime dt = new System.DateTime(time);
            return dt.Year.ToString() + "-"
                    + string.Format("{0:D2}", dt.Month) + "-"
                    + string.Format("{0:D2}", dt.Day);
        }

        /// <summary>
        /// Hours are in 24-hour form and zero-padded: ticks for 9:05 give "09:05".
        /// </summary>
        public static string getDateByTime_HM(long time)
        {
            System.DateTime dt = new System.DateTime(time);

            return string.Format("{0:D2}", dt.Hour) + ":" + string.Format("{0:D2}", dt.Minute);
        }

        public static String getDateByTime_YYMMDDHHMM()
        {
            return System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        }

        public static String getDateByTime_YYMMDDHHMMSS()
        {
            return System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Gives the same text as getDateByTime_YYMMDD(long).
        /// </summary>
        public static String getDateByTime_YMD(long time)
        {
            System.DateTime dt = new System.DateTime(time);

            return dt.Year.ToString() + "-"
                    + string.Format("{0:D2}", dt.Month) + "-"
                    + string.Format("{0:D2}", dt.Day);
        }

        public static String getDateByTime_YMDHM(long time)
        {
            System.DateTime dt = new System.DateTime(time);

            return dt.Year.ToString() + "-"
                    + string.Format("{0:D2}", dt.Month) + "-"
                    + string.Format("{0:D2}", dt.Day) + " "
                    + string.Format("{0:D2}", dt.Hour) + ":"
                    + string.Format("{0:D2}", dt.Minute);
        }
        
        public static long getTimeByCurrent()
        {
            return System.DateTime.Now.Ticks;
        }

        /// <summary>
        /// DateTime.Parse follows the current culture and throws FormatException on text it cannot
        /// read; the result is in ticks, the unit the formatters here take.
        /// </summary>
        public static long getTimeByYMDHM(String strDate)
        {
            return System.DateTime.Parse(strDate).Ticks;
        }

        public static long getTimeByYMDHMS(String strDate)
        {
            // An empty string maps to 0 ticks instead of reaching Parse.
            if (strDate.Equals(""))
            {
                return 0;
            }
            return System.DateTime.Parse(strDate).Ticks;
        }

        public static List<string> parseTokenString(String strMSG)
        {
            List<String> arr = new List<string>();


            string[] strArray = strMSG.Split(',');
            for (int i = 0; i < strArray.Length; i++)
            {
                arr.Add(strArray[i]);
            }

            return arr;
        }

        public static List<string> parseTokenStringBySlash(String strMSG)
        {
            // Backslashes become slashes, then each pair of slashes is folded once, so two
            // backslashes end as one slash, but a run of three or more slashes still leaves "//"
            // and thus an empty token.
            strMSG = strMSG.Replace("\\", "/");
            strMSG = strMSG.Replace("//", "/");

            List<string> arr = new List<string>();

            string[] strArray = strMSG.Split('/');
            for (int i = 0; i < strArray.Length; i++)
            {
                arr.Add(strArray[i]);
            }

            return arr;
        }

        /// <summary>
        /// Resolves strPath against the folder that holds strBaseFilePath. A path not starting with
        /// "../" is joined to the folder as written, minus a leading "./". Otherwise each leading
        /// ".." drops one trailing folder: base "a/b/c/book.opf" with "../../img/x.png" gives
        /// folders [a, b, c], drops two and yields "a/img/x.png".
        /// </summary>
        public static String getAbsoluteFilePath(String strBaseFilePath, String strPath)
        {
            String strBasePath = extractFilePath(strBaseFilePath);
            List<string> strBaseValues = parseTokenStringBySlash(strBasePath);

            String strAbsFilePath = "";
            // strPath must have at least three characters, or Substring throws
            // ArgumentOutOfRangeException.
            if (!strPath.Substring(0, 3).Equals("../"))
            {
                if (strPath.Substring(0, 2).Equals("./"))
                {
                    strAbsFilePath = strBasePath + "/" + strPath.Substring(2, strPath.Length - 2);
                }
                else
                {
                    strAbsFilePath = strBasePath + "/" + strPath;
                }

                return strAbsFilePath;
            }

            List<string> strPathValues = parseTokenStringBySlash(strPath);

            int numCutBasePath = 0;
            // Counts only the leading ".." tokens; a ".." further on is copied as a plain folder
            // name.
            foreach (string strValue in strPathValues)
            {
                if (!strValue.Equals(".."))
                {
                    break;
                }
                numCutBasePath++;
            }

            int numInsertEndPos = strBaseValues.Count - numCutBasePath;

            for (int i = 0; i < strBaseValues.Count; i++)
            {
                if (i >= numInsertEndPos)
                    break;

                strAbsFilePath += strBaseValues[i];
                strAbsFilePath += "/";
            }

            for (int i = 0; i < strPathValues.Count; i++)
            {
                if (i < numCutBasePath)
                    continue;
                // Single "." segments are skipped; empty tokens, as from a leading slash, are
                // still appended.
                if (strPathValues[i].Equals("."))
                    continue;

                strAbsFilePath += strPathValues[i];
                strAbsFilePath += "/";
            }

            // Removes the one trailing slash that the last appended segment left.
            if( strAbsFilePath.Substring(strAbsFilePath.Length-1, 1).Equals("/") )
            {
                strAbsFilePath = strAbsFilePath.Substring(0, strAbsFilePath.Length - 1);
            }

            return strAbsFilePath;
        }

        /**
         * @brief Path 문자열 중에 파일명만 추출
         * @param strFilePath
         * @return
         */
        public static String extractFileName(String strFilePath)
        {
            // A backslash is searched only when there is no forward slash. With neither separator
            // the result is "", not the whole string, so a bare "x.png" yields "".
            int lastSlash = strFilePath.LastIndexOf("/");

            if (lastSlash == -1)
            {
                lastSlash = strFilePath.LastIndexOf("\\");
                if (lastSlash == -1)
                {
                    return "";
                }
            }

            return strFilePath.Substring(lastSlash + 1, strFilePath.Length - (lastSlash + 1));
        }

        public static String extractFilePath(String strFilePath)
        {
            // The last separator of either kind, as in deleteFileAll.
            int lastSlash = Math.Max(strFilePath.LastIndexOf("/"), strFilePath.LastIndexOf("\\"));

            if (lastSlash == -1)
            {
                return "";
            }

            // Returns everything before the last separator, without it: "a/b\c.txt" gives "a/b".
            return strFilePath.Substring(0, lastSlash);
        }

        public static void extractFileInfos(out String outLocalFilePath, out String outFileName, String strFullPath)
        {
            outLocalFilePath = "";
            outFileName = "";

            if (strFullPath.IndexOf("file:///") >= 0)
            {
                strFullPath = strFullPath.Substring(8, strFullPath.Length - 8);
            }

            outFileName = extractFileName(strFullPath);
            outLocalFilePath = extractFilePath(strFullPath);
        }

        public static void makeFolder(String strPath)
        {
            if (Directory.Exists(strPath) == false)
            {
                Directory.CreateDirectory(strPath);
            }
        }

        public static bool existFile(String strFilePath)
        {
            FileInfo f = new FileInfo(strFilePath);
            return f.Exists;
        }

        /**
         * @brief strPath와 이름이 일치하는 파일을 삭제한다.
         * @param strPath
         * @return
         */
        public static bool deleteFile(String strPath)
        {
            try
            {
                // Any exception, such as a missing folder or a locked file, gives false;
                // File.Delete does not throw for a missing file in an existing folder, so that
                // case gives true.
                File.Delete(strPath);
            }
            catch (Exception e)
            {
                e.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deletes the folder that holds the given file, with everything in it, not just the file:
        /// "res/b1/page.html" removes "res/b1". A path with no separator is taken as the folder
        /// name itself.
        /// </summary>
        public static bool deleteFileAll(String strPath)
        {
            // The last separator of either kind: under Mono a path mixes "/" and "\".
            int lastSlash = Math.Max(strPath.LastIndexOf("/"), strPath.LastIndexOf("\\"));

            if (lastSlash == -1)
            {
                lastSlash = strPath.LastIndexOf("\\");
                if (lastSlash > -1)
                {
                    strPath = strPath.Substring(0, lastSlash);
                }
            }
            else
            {
                strPath = strPath.Substring(0, lastSlash);
            }

            try
            {
                // recursive true removes all subfolders and files; any failure is reported only as
                // false.
                Directory.Delete(strPath, true);
            }
            catch (Exception e)
            {
                e.ToString();
                return false;
            }

            return true;
        }

        /**
         * @brief 책 리소스 중에서 메타파일들은 보전하고 모든 파일들을 삭제한다. 
         *        (BookInfo.xml, Cover.png, Thumb.png) 
         * @param strResPath
         */
        public static void deleteBook_File(String strResPath)
        {
            // 서브 폴더들 다 삭제
            foreach (string dir in Directory.GetDirectories(strResPath))
            {
                // Every subfolder is removed whatever it holds; only files at the top level can be
                // kept.
                Directory.Delete(dir, true);
            }

            // 리소스 폴더의 파일들
            foreach (String file in Directory.GetFiles(strResPath))
            {
                // Names are matched as substrings of the full path, so "MyCover.png.bak" is also
                // kept, and so is every file when the folder path itself contains one of these
                // names.
                if (file.IndexOf("BookInfo.xml") >= 0)
                    continue;
                if (file.IndexOf("Cover.png") >= 0)
                    continue;
                if (file.IndexOf("Thumb.png") >= 0)
                    continue;

                File.Delete(file); 
            }
        }

        public static void copyFile(String fromFilePath, String toFilePath)
        {
            try
            {
                FileInfo aFile = new FileInfo(fromFilePath);
                // An existing target is overwritten; any failure, such as a missing source, is
                // caught and not reported.
                aFile.CopyTo(toFilePath, true);
            }
            catch (Exception e)
            {
            }
        }

        public static String extractPlainTextFromHtmltag(String htmlString)
        {
            const string pattern = @"<[^>]*>";

            // Script and style elements are removed together with their contents before the
            // general tag strip, which would otherwise leave their code behind as text. Singleline
            // lets .+? span lines, and IgnoreCase also matches upper-case tags.
            Regex r = new Regex(@"(\<script(.+?)\</script\>)|(\<style(.+?)\</style\>)",
                              RegexOptions.Singleline | RegexOptions.IgnoreCase);

            htmlString = r.Replace(htmlString, string.Empty);
            htmlString = Regex.Replace(htmlString, pattern, string.Empty);
            // Removes whitespace-only lines. Only &nbsp; is decoded; other entities stay as
            // written.
            htmlString = Regex.Replace(htmlString, @"^\s*$\n", "", RegexOptions.Multiline);
            htmlString = htmlString.Replace("&nbsp;", " ");

            return htmlString;
        }

        public static int getTextSize(int nFontSize)
        {
            Bitmap tempBitmap = new Bitmap(1, 1);
            Graphics g = Graphics.FromImage(tempBitmap);
            Font font = new Font("돋움체", (float)nFontSize);
            // Measures one Hangul character in the named font at layout width 100, then rounds the
            // height up unless its fraction is below 0.1: 14.05 gives 14 and 14.2 gives 15.
            SizeF tSize = g.MeasureString("한", font, 100, StringFormat.GenericTypographic);
            font.Dispose();
            tempBitmap.Dispose();

            return (int)(tSize.Height + 0.9f);
        }

        public static String getStringHash()
        {
            String str01 = "Aab한 1";
            String str02 = "Aaa한 1";
            String str03 = "Aaa한  1";
            String str04 = "Aaa한  1";

            str01.GetHashCode();
            str02.GetHashCode();
            str03.GetHashCode();
            str04.GetHashCode();

            return str01;
        }

        /**
        * @brief 메시지를 파일로 저장한다.
        * @param sbData
        */
        public static void saveFile(StringBuilder sbData, String strFilePath)
        {
            try
            {
                // File.Create replaces any existing file; the text is written as UTF-8 with a
                // byte-order mark, and any failure is caught without being reported.
                StreamWriter aStream = new StreamWriter(File.Create(strFilePath), Encoding.UTF8);
                aStream.Write(sbData.ToString());
                aStream.Flush();
                aStream.Close();
            }
            catch (Exception e)
            {
            }
        }
    }
}
