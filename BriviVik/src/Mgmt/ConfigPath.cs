/*
 * Holds the program's folder and file paths as static fields that callers read directly. The field
 * initializers build a "/sdcard/EvnerenBook/" tree once, when the type loads. initPath() then
 * picks a root under the local application data folder from ConfigValue.getServiceAppType(),
 * creates the cache, download, database and book folders, and clears the Tmp cache folder.
 * initPath(ctx, userId) then moves the book folder and the Personal-folder root to one user. It
 * reads AppRootPath, so it must run after initPath().
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace BriviVik.Mgmt
{
    public class ConfigPath
    {
        public static string gRootPathName = "Evneren";


        public static string ReaderVersionInfoUrl = @"http://m.reader.example/content/android.view.Reader.ver.xml";
        public static string m_defProcExePath = Application.StartupPath;
        public static string m_SDCardPath_First = @"/sdcard/EvnerenBook/";
        public static string m_SDCardPath_Seconary = "";
        /// <summary>
        /// The fields below are built from m_defPathRoot once, in declaration order, during static
        /// initialization, so reassigning m_defPathRoot later does not change them.
        /// </summary>
        public static string m_defPathRoot = m_SDCardPath_First;
        public static string m_SeconPathRoot = "";
        public static string m_defPathCache = "";
        public static string m_defEpubSecurityPath = "";
        /// <summary>
        /// With the default root this is "/sdcard/EvnerenBook/Embeded/".
        /// </summary>
        public static string m_defPreEmbededPath = m_defPathRoot + "Embeded/";
        public static string m_defPathCategory = m_defPathRoot + "category/";
        /// <summary>
        /// Built from m_defPathCategory, e.g. "/sdcard/EvnerenBook/category/MivaLiaRights.xml".
        /// </summary>
        public static string m_defFileMivaLiaRights = m_defPathCategory + "MivaLiaRights.xml";
        public static string m_defFileCategorys = m_defPathCategory + "categorys.xml";
        public static string m_defFileConfig = m_defPathCategory + "config.xml";
        public static string m_defFileConfigLock = m_defPathCategory + "configLock.xml";
        public static string m_defFilePreference = m_defPathCategory + "pref.xml";
        public static string m_defPathBook = m_defPathRoot + "Books/";
        public static string m_defRootPathName = "Evneren";
        public static string m_defFontPath = m_defPathRoot + "fonts/";
        public static string m_defThumbImageCachePath = "";
        public static string BannerImagPath_Popup = "";
        public static string BannerImagPath_ExitApp = "";
        public static string NextBook_RootPath = "";
        public static string NextBook_Cover1 = "";
        public static string NextBook_Cover2 = "";


        public static string AppRootPath = "";
        public static string AppDBPath = "";
        public static string AppDBConnectionString = "";
        public static string AppBuyListBookCoverPath = "";
        public static string AppBookDownloadTempPath = "";
        public static string AppBookReadPath = "";
        public static string AppBookAdPath = "";
        public static string AppBookAdFilePath = "";
        public static string AppDownloadPath = "";
        public static string AppDownloadFilePath = "";

        public static string AppBookPath = "";

        /// <summary>
        /// The service type is read when this runs, so setServiceAppType must be called first.
        /// Internal test and alpha types map to AlphaTestReader, the two user types map to Reader,
        /// and any other type maps to Test.
        /// </summary>
        public static void initPath()
        {

            if (ConfigValue.getServiceAppType() == EmServiceAppType.ByInternalTest
                || ConfigValue.getServiceAppType() == EmServiceAppType.ByAlphaTestAx)
            {
                AppRootPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Evneren\\AlphaTestReader";
            }
            else if (ConfigValue.getServiceAppType() == EmServiceAppType.ByUser
                || ConfigValue.getServiceAppType() == EmServiceAppType.ByUserAx)
            {
                AppRootPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Evneren\\Reader";
            }
            else
            {
                AppRootPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Evneren\\Test";
            }

            // The root is created before the folders beneath it.
            Utility.makeFolder(AppRootPath);


            AppBuyListBookCoverPath = AppRootPath + "\\Cache\\Cover";
            Utility.makeFolder(AppBuyListBookCoverPath);


            AppBookDownloadTempPath = AppRootPath + "\\Cache\\Bk";
            Utility.makeFolder(AppBookDownloadTempPath);


            AppBookReadPath = AppRootPath + "\\Cache\\Tmp";
            // Utility.deleteFileAll gets the Tmp path with a trailing backslash and runs on every
            // call, before makeFolder.
            Utility.deleteFileAll(AppBookReadPath + "\\");
            Utility.makeFolder(AppBookReadPath);


            AppBookAdPath = AppRootPath + "\\Cache\\AdInfo";
            Utility.makeFolder(AppBookAdPath);
            // Only a path to Ad.json is stored here; no file is written.
            AppBookAdFilePath = AppRootPath + "\\Cache\\AdInfo\\Ad.json";

            AppDownloadPath = AppRootPath + "\\Cache\\DowloadApp";
            // Only the DowloadApp folder is created; the exe path is just stored.
            AppDownloadFilePath = AppRootPath + "\\Cache\\DowloadApp\\RomanPCApp.exe";
            Utility.makeFolder(AppDownloadPath);
            
            AppDBPath = AppRootPath + "\\db";
            Utility.makeFolder(AppDBPath);

            // AppDBPath named the folder for makeFolder and from here on names the file. With root
            // R the connection string becomes "Data Source=R\db\roman.sqlite; Version=3;".
            AppDBPath += "\\roman.sqlite";
            AppDBConnectionString = "Data Source=" + AppDBPath + "; Version=3;";



            // Until a user is known, books go under "R\Book\UnknownUser", where R is the root.
            AppBookPath = AppRootPath + "\\Book\\" + ConfigValue.UnknownOwnerId;
            Utility.makeFolder(AppBookPath);




        }



        /// <summary>
        /// ctx is not read. If initPath() has not run, AppRootPath is "" and the book path becomes
        /// "\Book\" plus the userId. Only m_defPathBook is rebuilt from the new m_defPathRoot; the
        /// category paths keep their initializer values.
        /// </summary>
        public static void initPath(Context ctx, String userId)
        {
            AppBookPath = AppRootPath + "\\Book\\" + userId;
            Utility.makeFolder(AppBookPath);


            // Directory.CreateDirectory does nothing to a folder that already exists, so the
            // Exists check only skips that call.
            m_defEpubSecurityPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\" + "Evneren";
            if (!Directory.Exists(m_defEpubSecurityPath))
            {
                Directory.CreateDirectory(m_defEpubSecurityPath);
            }

            // SpecialFolder.Personal is the user's documents folder, giving e.g. "...\Evneren\"
            // plus the userId.
            m_defPathRoot = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\" + "Evneren\\" + userId;
            Utility.makeFolder(m_defPathRoot);


            m_defPathBook = m_defPathRoot + "\\Books";
            Utility.makeFolder(m_defPathBook);

        }
    }
}
