/*
 * Registers books with a BookPool and reads EPUB files into them. The metadata methods stamp a
 * Book with the default shelf's key, the owner, storage paths and registration time before
 * inserting it. regMetaBookItem also links a non-Single book to its bundle book when the pool
 * holds one. The EPUB methods open the file with EPubFileLoader, copy the chapter tree (three
 * levels deep) and the spine into the Book's tables, and number them with setTocListOrderIndex.
 * They then insert the file record and mark the book Book_File_Reged only if that insert succeeds.
 * unzipFolder extracts an archive, skipping any entry whose path would land outside the output
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using VelbeNia;

using ICSharpCode.SharpZipLib.Zip;

using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using BriviVik.Mgmt.Shelf;

namespace BriviVik.Shelf
{
    /// <summary>
    /// Holds only static methods and keeps no state between calls, so each method gets its pool,
    /// context and paths as arguments.
    /// </summary>
    public class ImportBook
    {

        /// <summary>
        /// 主となる書籍を登録する
        /// </summary>
        public static bool regMetaGroupItem(Context ctx, Book grpBk, EmStorageType storageType, long curDateTime, BookPool bkPool, String userId)
        {
            ShelfManager shelfMgr = ShelfManager.getInstance();

            grpBk.setShelfKey(shelfMgr.getDefShelf().getKey());
            grpBk.setOwnerId(userId);
            grpBk.initPath(storageType);
            grpBk.setRegTimes(curDateTime);
            // Unlike regMetaBookItem, this resets the recent time to 0 and leaves the DRM version
            // alone.
            grpBk.setRecentTime(0);

            // All fields are set before the insert so the stored row carries them; the method
            // returns true whatever the insert does.
            bkPool.insertDB_BookMetadata(ctx, grpBk);

            return true;
        }

        /// <summary>
        /// 書籍のメタ情報を登録する
        /// </summary>
        public static bool regMetaBookItem(Context ctx, Book metaBook, EmStorageType storageType, long curDateTime, BookPool bkPool, String userId)
        {
            ShelfManager shelfMgr = ShelfManager.getInstance();

            // Every book item is stamped with DRM version 1, whatever its source.
            metaBook.setDrmVer(1);
            metaBook.setShelfKey(shelfMgr.getDefShelf().getKey());
            metaBook.setOwnerId(userId);
            metaBook.initPath(storageType);
            metaBook.setRegTimes(curDateTime);

            //書籍登録
            bkPool.insertDB_BookMetadata(ctx, metaBook);

            //グループブックをセットする(BundleBookタイプが「Single」のとき以外)。
            Book bundleBook = null;
            // Only non-Single books are tied to a bundle; for Single books mParent is left as it
            // was.
            if (metaBook.getBundleBookAttr() != EmBundleBookAttr.Single)
            {
                // If the pool has no book under BundleKey, the child key and file type are not
                // recorded, and mParent below becomes null.
                bundleBook = bkPool.getBook(metaBook.BundleKey);
                if (bundleBook != null) bundleBook.addChildBook(metaBook.BookKey);

                //本の種類を追加する
                if (bundleBook != null) bundleBook.addFileType(metaBook.FileType);

                metaBook.mParent = bundleBook;
            }

            // Always returns true; a missing bundle book is not reported as a failure.
            return true;
        }

        /// <summary>
        /// メタ情報の中に書籍情報を登録する
        /// </summary>
        public static int regMetaFile(Book newItem, String strAbsoluteFilePath, BookPool bkPool)
        {
            // Returns 0 on success and 2 when the EPUB can't be loaded or has no readable spine;
            // no other code is returned.
            ReaderManager readerMgr = ReaderManager.getInstance();
            BookInfo bookInfo = null;
            VelbeNia.EPubFileLoader epubLoader = null;

            epubLoader = new EPubFileLoader();
            if (epubLoader.loadEPub(strAbsoluteFilePath) != 0) return 2;

            bookInfo = new BookInfo();
            epubLoader.getBookInfo(bookInfo);
            // The book info is read before the loader is closed; the virtual path, chapter tree
            // and spine are read after.
            epubLoader.closeEPub();

            //関連ファイル一覧の取得
            String virtPath = epubLoader.getVirtualPath();
            VelbeNia.EBookChapter ebChap = epubLoader.getBookChapter();
            // With a chapter tree, its entries go to the NCX table first and the spine follows;
            // without one, only the spine is added. Either way an empty or unreadable spine
            // returns 2, leaving any NCX entries already added on newItem and nothing inserted.
            if (ebChap != null)
            {
                List<VelbeNia.EBookChapter> listChap1 = ebChap.getChildList();
                // The tree is walked three levels below the root: children, their children and
                // theirs; deeper entries are not added. Each source is prefixed with the virtual
                // path, so src "text/ch1.xhtml" under virtual path "vp/" is stored as
                // "vp/text/ch1.xhtml".
                if (listChap1.Count != 0)
                {
                    foreach (VelbeNia.EBookChapter chap2 in listChap1)
                    {
                        //オール・ページ目次の作成
                        newItem.addTocNcx(chap2.getDepth(), chap2.getId(), (virtPath + chap2.getSrc()), chap2.getTitle());

                        if (chap2.isHasChild())
                        {
                            foreach (VelbeNia.EBookChapter chap3 in chap2.getChildList())
                            {
                                //オール・ページ目次の作成
                                newItem.addTocNcx(chap3.getDepth(), chap3.getId(), (virtPath + chap3.getSrc()), chap3.getTitle());

                                if (chap3.isHasChild())
                                {
                                    foreach (VelbeNia.EBookChapter chap4 in chap3.getChildList())
                                    {
                                        //オール・ページ目次の作成
                                        newItem.addTocNcx(chap4.getDepth(), chap4.getId(), (virtPath + chap4.getSrc()), chap4.getTitle());
                                    }
                                }
                            }
                        }
                    }
                }

                //DocumentIdの編成
                List<VelbeNia.BookItemEx> tempBookChapterListEx = new List<BookItemEx>();
                if ((!epubLoader.getSpineEx(tempBookChapterListEx)) || (tempBookChapterListEx.Count == 0)) return 2;

                foreach (VelbeNia.BookItemEx chapResource in tempBookChapterListEx)
                {
                    // Spine items all go in at level 1 with an empty title, using their in-archive
                    // paths without the virtual-path prefix.
                    newItem.addTocSpine(1, chapResource.m_strId, chapResource.m_strZIPFilePath, "");
                }
            }
            else
            {
                List<VelbeNia.BookItemEx> bookChapterListEx = new List<BookItemEx>();
                if ((!epubLoader.getSpineEx(bookChapterListEx)) || (bookChapterListEx.Count == 0)) return 2;

                //DocumentIdの編成
                foreach (VelbeNia.BookItemEx chapResource in bookChapterListEx)
                {
                    newItem.addTocSpine(1, chapResource.m_strId, chapResource.m_strZIPFilePath, "");
                }
            }
            //DB登録
            newItem.setTocListOrderIndex();
            // The insert gets a null context; its result only decides the status change, and the
            // method returns 0 either way.
            if (bkPool.insertDB_BookMetafile(null, newItem))
            {
                newItem.setBookStatus(EmBookStatus.Book_File_Reged);
            }

            return 0;
        }

        /// <summary>
        /// メタ情報の中に書籍情報を登録する
        /// </summary>
        public static int regMetaFileByTest(Book newItem, String strAbsoluteFilePath, BookPool bkPool)
        {
            // Runs the same steps as regMetaFile, with the same return codes 0 and 2.
            ReaderManager readerMgr = ReaderManager.getInstance();
            BookInfo bookInfo = null;
            VelbeNia.EPubFileLoader epubLoader = null;

            epubLoader = new EPubFileLoader();
            if (epubLoader.loadEPub(strAbsoluteFilePath) != 0) return 2;

            bookInfo = new BookInfo();
            epubLoader.getBookInfo(bookInfo);
            epubLoader.closeEPub();

            //関連ファイル一覧の取得
            String virtPath = epubLoader.getVirtualPath();
            VelbeNia.EBookChapter ebChap = epubLoader.getBookChapter();
            if (ebChap != null)
            {
                List<VelbeNia.EBookChapter> listChap1 = ebChap.getChildList();
                if (listChap1.Count != 0)
                {
                    foreach (VelbeNia.EBookChapter chap2 in listChap1)
                    {
                        //オール・ページ目次の作成
                        newItem.addTocNcx(chap2.getDepth(), chap2.getId(), (virtPath + chap2.getSrc()), chap2.getTitle());

                        if (chap2.isHasChild())
                        {
                            foreach (VelbeNia.EBookChapter chap3 in chap2.getChildList())
                            {
                                //オール・ページ目次の作成
                                newItem.addTocNcx(chap3.getDepth(), chap3.getId(), (virtPath + chap3.getSrc()), chap3.getTitle());

                                if (chap3.isHasChild())
                                {
                                    foreach (VelbeNia.EBookChapter chap4 in chap3.getChildList())
                                    {
                                        //オール・ページ目次の作成
                                        newItem.addTocNcx(chap4.getDepth(), chap4.getId(), (virtPath + chap4.getSrc()), chap4.getTitle());
                                    }
                                }
                            }
                        }
                    }
                }

                //DocumentIdの編成
                List<VelbeNia.BookItemEx> tempBookChapterListEx = new List<BookItemEx>();
                if ((!epubLoader.getSpineEx(tempBookChapterListEx)) || (tempBookChapterListEx.Count == 0)) return 2;

                foreach (VelbeNia.BookItemEx chapResource in tempBookChapterListEx)
                {
                    newItem.addTocSpine(1, chapResource.m_strId, chapResource.m_strZIPFilePath, "");
                }
            }
            else
            {
                List<VelbeNia.BookItemEx> bookChapterListEx = new List<BookItemEx>();
                if ((!epubLoader.getSpineEx(bookChapterListEx)) || (bookChapterListEx.Count == 0)) return 2;

                //DocumentIdの編成
                foreach (VelbeNia.BookItemEx chapResource in bookChapterListEx)
                {
                    newItem.addTocSpine(1, chapResource.m_strId, chapResource.m_strZIPFilePath, "");
                }
            }

            //DB登録
            newItem.setTocListOrderIndex();
            // As in regMetaFile, a failed insert leaves the status unchanged but still returns 0.
            if (bkPool.insertDB_BookMetafile(null, newItem))
            {
                newItem.setBookStatus(EmBookStatus.Book_File_Reged);
            }

            return 0;
        }


        /// <summary>
        /// Zipの解凍
        /// </summary>
        /// <param name="zipPathAndFile">ZIPファイルのパス</param>
        /// <param name="outputFolder">出力先のフォルダパス</param>
        /// <param name="password">パスワード</param>
        /// <param name="deleteZipFile">解凍後にZipファイルを削除するか？</param>
        public static void unzipFolder(string zipPathAndFile, string outputFolder, string password = "", bool deleteZipFile = false)
        {
            // Declared outside the try so the outer catch can close it.
            ZipInputStream zipStream = null;

            try
            {
		        // An error anywhere during extraction closes the stream below and ends the
		        // extraction without deleting the zip file; the caller is not told.
		        zipStream = new ZipInputStream(File.OpenRead(zipPathAndFile));
		        // The password is applied only when it is non-empty.
		        if (!string.IsNullOrEmpty(password))
		        { zipStream.Password = password; }

		        ZipEntry entry;
		        // Entries are read in archive order; GetNextEntry returns null after the last one.
		        while ((entry = zipStream.GetNextEntry()) != null)
		        {
		            // Every entry is written under outputFolder, keeping its relative path through
		            // Path.Combine below.
		            string directoryName = outputFolder;
		            string fileName = Path.GetFileName(entry.Name);

		            // create directory
		            if (directoryName != "")
		            { Directory.CreateDirectory(directoryName); }

		            // Entries with no file-name part, such as directory entries, are skipped;
		            // their folders are made when a file inside them is written.
		            if (fileName != String.Empty)
		            {
		                string fileFullName = Path.Combine(directoryName, entry.Name);
		                // Removes a space that follows a backslash in the combined path, so "out\
		                // a.txt" becomes "out\a.txt".
		                fileFullName = fileFullName.Replace("\\ ", "\\");
		                // Entries resolving outside the output folder are skipped. Example:
		                // outputFolder "C:\out" with entry "..\x.txt" resolves to "C:\x.txt",
		                // which is not under "C:\out\", so it is not written.
		                if (!isInsideFolder(directoryName, fileFullName))
		                { continue; }

                        string fullDirPath = Path.GetDirectoryName(fileFullName);
                        if (!Directory.Exists(fullDirPath))
                        {
                            try
                            {
                                // A failure here is ignored; File.Create below then throws for the
                                // missing folder and the extraction ends through the catch blocks.
                                Directory.CreateDirectory(fullDirPath);
                            }
                            catch (Exception) { }
                        }

                        FileStream outputStream = null;
                        try
                        {
                            outputStream = File.Create(fileFullName);
                            // Copies in 2048-byte chunks until Read returns 0 at the end of the
                            // entry.
                            int size = 2048;
                            byte[] data = new byte[2048];

                            while (true)
                            {
                                size = zipStream.Read(data, 0, data.Length);
                                if (size <= 0) break;

                                outputStream.Write(data, 0, size);
                            }

                            outputStream.Close();

                        }
                        catch (Exception)
                        {
                            // Closes both streams and rethrows, so the outer catch ends the whole
                            // extraction instead of moving on to the next entry.
                            zipStream.Close();
                            if (outputStream != null)
                                outputStream.Close();
                            throw;
                        }
		            }
		        }

		        zipStream.Close();
            }
            catch (Exception)
            {
                // zipStream is still null if opening the file failed, so it is checked before
                // closing.
                if (zipStream != null)
                    zipStream.Close();
                return;
            }

            // This runs only when extraction finished without an error, because errors return
            // above.
            if (deleteZipFile)
                File.Delete(zipPathAndFile);
        }

        /// <summary>
        /// パスが指定フォルダの配下にあるか
        /// </summary>
        private static bool isInsideFolder(string baseFolder, string path)
        {
            // An empty base folder means the current directory.
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            // The trailing separator stops a sibling such as "C:\out2\f" from matching the base
            // "C:\out".
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseFull += Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            // The prefix test ignores case.
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 1file EPub の登録
        /// </summary>
        public static Book regItemByOneFileEPub(out String outIdentKey, BookPool bkPool, String strAbsoluteFilePath, int nCoverWidth, int nCoverHeight)
        {
            // outIdentKey is always returned empty.
            outIdentKey = "";

            Book newItem = null;
            BookInfo bookInfo = null;
            VelbeNia.EPubFileLoader epubLoader = null;

            epubLoader = new EPubFileLoader();
            // Returns null when the file can't be loaded or has no readable spine. Otherwise the
            // Book is returned even if the database insert fails, and its status is set only on
            // success.
            if (epubLoader.loadEPub(strAbsoluteFilePath) != 0) return null;

            //Metadata の読込
            bookInfo = new BookInfo();
            epubLoader.getBookInfo(bookInfo);
            bookInfo.m_strIdent.Trim();


            //作成
            newItem = new Book((int)EmBookFileType.EPUB, "123456", "Test");

            //保存先パス
            String save_cover_path = bookInfo.m_strCoverPath;

            //表紙サムネイル画像の作成
            try
            {
                // Thumbnail failures are swallowed so a book without a usable cover still imports.
                epubLoader.saveThumbImage(save_cover_path, newItem.getThumbPath(), nCoverWidth, nCoverHeight);
            }
            catch (Exception) { }

            //書籍の属性等をセット（読込ファイル）
            newItem.setTitle(bookInfo.m_strTitle);
            newItem.setAuthor(bookInfo.m_strCreator);
            newItem.setPublisher(bookInfo.m_strPublisher);
            // The identifier is stored trimmed of surrounding whitespace.
            newItem.setIdentifier(bookInfo.m_strIdent.Trim());
            newItem.setDescription(bookInfo.m_strDescription);
            newItem.setPubDate(bookInfo.m_strDate);

            //関連ファイル一覧の取得
            String virtPath = epubLoader.getVirtualPath();
            VelbeNia.EBookChapter ebChap = epubLoader.getBookChapter();
            // The chapter tree and spine are read as in regMetaFile, three levels deep with spine
            // entries at level 1; unlike there, the loader has not been closed first.
            if (ebChap != null)
            {
                List<VelbeNia.EBookChapter> listChap1 = ebChap.getChildList();
                if (listChap1.Count != 0)
                {
                    foreach (VelbeNia.EBookChapter chap2 in listChap1)
                    {
                        //オール・ページ目次の作成
                        newItem.addTocNcx(chap2.getDepth(), chap2.getId(), (virtPath + chap2.getSrc()), chap2.getTitle());

                        if (chap2.isHasChild())
                        {
                            foreach (VelbeNia.EBookChapter chap3 in chap2.getChildList())
                            {
                                //オール・ページ目次の作成
                                newItem.addTocNcx(chap3.getDepth(), chap3.getId(), (virtPath + chap3.getSrc()), chap3.getTitle());

                                if (chap3.isHasChild())
                                {
                                    foreach (VelbeNia.EBookChapter chap4 in chap3.getChildList())
                                    {
                                        //オール・ページ目次の作成
                                        newItem.addTocNcx(chap4.getDepth(), chap4.getId(), (virtPath + chap4.getSrc()), chap4.getTitle());
                                    }
                                }
                            }
                        }
                    }
                }
                List<VelbeNia.BookItemEx> tempBookChapterListEx = new List<BookItemEx>();
                if ((!epubLoader.getSpineEx(tempBookChapterListEx)) || (tempBookChapterListEx.Count == 0)) return null;

                foreach (VelbeNia.BookItemEx chapResource in tempBookChapterListEx)
                {
                    newItem.addTocSpine(1, chapResource.m_strId, chapResource.m_strZIPFilePath, "");
                }
            }
            else
            {
                List<VelbeNia.BookItemEx> bookChapterListEx = new List<BookItemEx>();
                if ((!epubLoader.getSpineEx(bookChapterListEx)) || (bookChapterListEx.Count == 0)) return null;

                //DocumentIdの編成
                foreach (VelbeNia.BookItemEx chapResource in bookChapterListEx)
                {
                    newItem.addTocSpine(1, chapResource.m_strId, chapResource.m_strZIPFilePath, "");
                }
            }

            //DB登録
            newItem.setTocListOrderIndex();
            // The cover is loaded after the tables are numbered and before the insert.
            newItem.loadCover();
            if (bkPool.insertDB_BookMetafile(null, newItem))
            {
                newItem.setBookStatus(EmBookStatus.Book_File_Reged);
            }

            return newItem;
        }
    }
}
