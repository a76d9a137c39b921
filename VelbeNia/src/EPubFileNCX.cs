/*
 * Builds the book's table-of-contents tree from an NCX document. Each entry point loads the XML
 * with no XmlResolver and checks that the root is ncx. It then passes every navMap child of the
 * root to parseBookChap, which turns top-level navPoint elements into EBookChapter nodes under the
 * book's chapter root; nested navPoints go through parseChildBookChap recursively. The overloads
 * differ in input (stream or file) and in how they report failure: int codes, bool, or a fallback
 * that edits the raw text and retries.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;

namespace VelbeNia
{
    public class EPubFileNCX : EPubResFile
    {
        public EPubFileNCX()
        {

        }

        /// <summary>
        /// Returns 100 on success, 101 when the text cannot be read or parsed as XML, 102 when the
        /// root is not ncx, and 103 when building the tree throws.
        /// </summary>
        public int parseInfosss(EPubInfo bookInfo, System.IO.Stream isInfo)
        {
            XmlDocument _document = new XmlDocument();
            _document.XmlResolver = null;
            try
            {
                // Reads the whole stream as text first and parses it with LoadXml; StreamReader
                // defaults to UTF-8 and detects a byte-order mark.
                string fileContent = new StreamReader(isInfo).ReadToEnd();
                _document.LoadXml(fileContent);
            }
            catch (Exception ex)
            {
                string sLogParam = ex.ToString();
                // Writes the load error to a fixed file; if that file cannot be opened, the
                // error is not logged.
                try
                {
                    FileStream fs = new FileStream(@"C:\barobooklog.log", FileMode.Append, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
                    sw.WriteLine(sLogParam);
                    sw.Flush();
                    sw.Close();
                    fs.Close();
                }
                catch (Exception)
                {
                }

                return 101;
            }

            try
            {
                XmlElement rootNode = _document.DocumentElement;
                // A different root name returns 102 without touching the chapter tree.
                if (rootNode.Name.Equals("ncx") == false)
                {
                    return 102;
                }

                XmlNodeList rootList = rootNode.ChildNodes;
                for (int i = 0; i < rootList.Count; i++)
                {
                    XmlNode childNode = rootList.Item(i);

                    // Every navMap child of the root is walked, so a document with two navMap
                    // elements appends both sets of chapters to the same root.
                    if (childNode.Name.Equals("navMap"))
                    {
                        this.parseBookChap(childNode, bookInfo.getBookChap());
                    }
                }
            }
            catch (Exception e)
            {
                // An exception while building chapters returns 103; chapters added before it stay
                // in the tree.
                return 103;
            }

            return 100;
        }

        /// <summary>
        /// Same walk as parseInfosss, but reports any failure, including a load error, as false.
        /// </summary>
        public override bool parseInfo(EPubInfo bookInfo, System.IO.Stream isInfo)
        {
            try
            {
                XmlDocument _document = new XmlDocument();
                _document.XmlResolver = null;

                _document.Load(isInfo);

                XmlElement rootNode = _document.DocumentElement;
                if (rootNode.Name.Equals("ncx") == false)
                {
                    return false;
                }

                XmlNodeList rootList = rootNode.ChildNodes;

                for (int i = 0; i < rootList.Count; i++)
                {
                    XmlNode childNode = rootList.Item(i);

                    if (childNode.Name.Equals("navMap"))
                    {
                        parseBookChap(childNode, bookInfo.getBookChap());
                    }
                }
            }
            catch (Exception e)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads from a file path and defers to _parsing; any load error returns false with no
        /// retry.
        /// </summary>
        public override bool parseInfo(EPubInfo bookInfo, string strFilePath)
        {
            try
            {
                XmlDocument _document = new XmlDocument();
                _document.XmlResolver = null;
                _document.Load(strFilePath);

                XmlElement rootNode = _document.DocumentElement;
                return this._parsing(bookInfo, rootNode);
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        /// <summary>
        /// Tries a normal load first and falls back to editing the raw file text only if Load
        /// throws. A false from _parsing is returned directly with no retry.
        /// </summary>
        public bool parseInfo02(EPubInfo bookInfo, string strFilePath, out string outResultMessage)
        {
            outResultMessage = "";

            XmlDocument _document = new XmlDocument();
            _document.XmlResolver = null;

            try
            {
                _document.Load(strFilePath);

                XmlElement rootNode = _document.DocumentElement;
                return this._parsing(bookInfo, rootNode);
            }
            catch (Exception ex)
            {
            }

            // 각 편집기를 통과하지 못한 책의 경우 loclNoNameSpaceSchemaLocation 문제 때문에
            // XML Nodee를 구하지 못하는 경우가 발생한다. 이때는 그냥 파일로 읽어서 이를 스트링으로 
            // 처리한뒤 다시 변환하여 처리하도록 한다.
            bool bRet = false;
            try
            {
                string strFileData = "";
                try
                {
                    // The fallback reads the file as UTF-8; a read error or an empty file returns
                    // false.
                    System.IO.StreamReader sr = new System.IO.StreamReader(strFilePath, System.Text.Encoding.UTF8);
                    strFileData = sr.ReadToEnd();
                    sr.Close();
                }
                catch (Exception ex)
                {
                    return false;
                }

                if (strFileData.Equals(""))
                {
                    return false;
                }

                //<!DOCTYPE ncx PUBLIC "-//NISO//DTD ncx 2005-1//EN" "http://www.daisy.org/z3986/2005/ncx-2005-1.dtd">  <=== 이부분 의 본처리를 위해
                //위 문구부분을 제거한다.
                //<!DOCTYPE ncx PUBLIC "-//NISO//DTD ncx 2005-1//EN" "ncx-2005-1.dtd"> // 이게 표준
                int nFirstIndexOfDOC = strFileData.IndexOf("<!DOCTYPE");
                int nFirstIndexOfNCX = strFileData.IndexOf("<ncx");

                // Only a DOCTYPE found after position 0 is removed, up to and including its first
                // >; one at the very start of the text stays. If no > follows it, Remove gets a
                // negative count and throws, and the outer catch returns false.
                if (nFirstIndexOfDOC > 0)
                {
                    int nEndIndex = strFileData.IndexOf(">", nFirstIndexOfDOC);
                    strFileData = strFileData.Remove(nFirstIndexOfDOC, nEndIndex - nFirstIndexOfDOC + 1);
                }

                // 일단 xmlns 는 제거해 버린다. :(

                int nPosIndex = strFileData.IndexOf("<ncx");
                // Searches for xmlns starting at the ncx start tag. If the text has no <ncx, the
                // start index is -1, IndexOf throws and the outer catch returns false.
                int nXSTART = strFileData.IndexOf("xmlns", nPosIndex);

                if (nXSTART >= 0)
                {
                    int nXEND = strFileData.IndexOf(">", nXSTART);

                    if (nXEND >= 0)
                    {
                        // Cuts from xmlns up to but not including the next >, which also drops
                        // every attribute after it: <ncx xmlns="x" version="2005-1"> becomes <ncx
                        // >. If the ncx tag has no xmlns, the first one later in the text is cut
                        // instead.
                        strFileData = strFileData.Remove(nXSTART, nXEND - nXSTART);
                    }
                }

                // The edited text is parsed again; any failure here leaves bRet false.
                _document.LoadXml(strFileData);

                XmlElement rootNode = _document.DocumentElement;
                bRet = this._parsing(bookInfo, rootNode);
            }
            catch (Exception ex)
            {
            }

            return bRet;
        }

        /// <summary>
        /// Used by the file-based overloads. Returns false when the root is not ncx or building the
        /// tree throws, and true otherwise, even when no navMap was found.
        /// </summary>
        private bool _parsing(EPubInfo bookInfo, XmlElement rootNode)
        {
            try
            {
                if (rootNode.Name.Equals("ncx") == false)
                {
                    return false;
                }

                XmlNodeList rootList = rootNode.ChildNodes;
                for (int i = 0; i < rootList.Count; i++)
                {
                    XmlNode childNode = rootList.Item(i);

                    if (childNode.Name.Equals("navMap"))
                    {
                        parseBookChap(childNode, bookInfo.getBookChap());
                    }
                }
            }
            catch (Exception e)
            {
                return false;
            }

            return true;
        }

        private void parseBookChap(XmlNode rootChildNode, EBookChapter parentBookChap)
        {
            XmlNodeList navMapList = rootChildNode.ChildNodes;
            if (navMapList == null)
            {
                return;
            }
            // Depth is one more than the parent's: under a root of depth 0, top-level navPoints
            // get depth 1 and their nested navPoints depth 2.
            int nDepth = parentBookChap.getDepth() + 1;

            // navMap에 있는 엘리먼트 자식들 출력
            for (int i = 0; i < navMapList.Count; i++)
            {
                XmlNode navMapChildNode = navMapList.Item(i);
                // Other child nodes of navMap, such as comments, are skipped.
                if (navMapChildNode.Name.Equals("navPoint"))
                {
                    EBookChapter newBookChap = new EBookChapter(parentBookChap, nDepth);

                    XmlAttributeCollection navPointAttrs = navMapChildNode.Attributes;
                    if (navPointAttrs != null)
                    {
                        // A navPoint without id or playOrder throws a NullReferenceException, and
                        // a non-numeric playOrder throws a FormatException. Neither is caught
                        // here, so the calling parser reports failure; chapters inserted before
                        // the failure remain in the tree.
                        newBookChap.setId(navPointAttrs.GetNamedItem("id").Value);
                        newBookChap.setPlayOrder(int.Parse(navPointAttrs.GetNamedItem("playOrder").Value));
                    }

                    XmlNodeList navLabelOrContentList = navMapChildNode.ChildNodes;
                    if (navLabelOrContentList != null)
                    {
                        for (int j = 0; j < navLabelOrContentList.Count; j++)
                        {
                            XmlNode navLabelOrContentOrNavPoint = navLabelOrContentList.Item(j);

                            if (navLabelOrContentOrNavPoint.Name.Equals("navLabel"))
                            {
                                XmlNodeList navLabelChildList = navLabelOrContentOrNavPoint.ChildNodes;
                                if (navLabelChildList != null)
                                {
                                    for (int k = 0; k < navLabelChildList.Count; k++)
                                    {
                                        // The title comes from the first child of each text
                                        // element. An empty text element has no first child, so
                                        // the catch sets the title to empty; with several text
                                        // elements the last one wins.
                                        if (navLabelChildList.Item(k).Name.Equals("text"))
                                        {
                                            try
                                            {
                                                newBookChap.setTitle(navLabelChildList.Item(k).FirstChild.InnerText);
                                            }
                                            catch (Exception ex)
                                            {
                                                newBookChap.setTitle("");
                                            }
                                        }
                                    }
                                }

                            }
                            else if (navLabelOrContentOrNavPoint.Name.Equals("content"))
                            {
                                XmlAttributeCollection contentAttrs = navLabelOrContentOrNavPoint.Attributes;
                                if (contentAttrs != null)
                                {
                                    // The src attribute is read outside the try, so a content
                                    // element without src fails the whole parse; only a failed
                                    // decode falls back to the raw value.
                                    string strSRC = contentAttrs.GetNamedItem("src").Value;
                                    string strSRC_2 = strSRC;
                                    try
                                    {
                                        strSRC = MivaLiaUtility.urlDecode(strSRC);
                                    }
                                    catch (Exception ex)
                                    {
                                        strSRC = strSRC_2;
                                    }
                                    newBookChap.setSrc(strSRC);
                                }
                            }
                            else if (navLabelOrContentOrNavPoint.Name.Equals("navPoint"))
                            {
                                // Nested navPoints go to parseChildBookChap, which handles one
                                // node and the navPoints nested inside it.
                                parseChildBookChap(navLabelOrContentOrNavPoint, newBookChap);
                            }
                        }
                    }

                    // Inserted after its subtree is built, so children appear in the parent's list
                    // in document order.
                    parentBookChap.insertChild(newBookChap);
                }
            }
        }

        /// <summary>
        /// Builds one child chapter; navPoints nested inside it are read recursively.
        /// </summary>
        private void parseChildBookChap(XmlNode navMapChildNode, EBookChapter parentBookChap)
        {
            // Nodes not named navPoint add nothing; depth grows by one for each nesting level.
            int nDepth = parentBookChap.getDepth() + 1;

            // navMap에 있는 엘리먼트 자식들 출력
            if (navMapChildNode.Name.Equals("navPoint"))
            {
                EBookChapter newBookChap = new EBookChapter(parentBookChap, nDepth);

                XmlAttributeCollection navPointAttrs = navMapChildNode.Attributes;
                if (navPointAttrs != null)
                {
                    newBookChap.setId(navPointAttrs.GetNamedItem("id").Value);
                    newBookChap.setPlayOrder(int.Parse(navPointAttrs.GetNamedItem("playOrder").Value));
                }

                // navMap에 있는 자식인 navLabel과 content를 구한다.
                // href 와 navPost의 text 부분을 구하여 넣어주게 된다.
                XmlNodeList navLabelOrContentList = navMapChildNode.ChildNodes;
                if (navLabelOrContentList != null)
                {
                    for (int i = 0; i < navLabelOrContentList.Count; i++)
                    {
                        XmlNode navLabelOrContentOrNavPoint = navLabelOrContentList.Item(i);

                        if (navLabelOrContentOrNavPoint.Name.Equals("navLabel"))
                        {
                            XmlNodeList navLabelChildList = navLabelOrContentOrNavPoint.ChildNodes;
                            if (navLabelChildList != null)
                            {
                                for (int j = 0; j < navLabelChildList.Count; j++)
                                {
                                    if (navLabelChildList.Item(j).Name.Equals("text"))
                                    {
                                        try
                                        {
                                            newBookChap.setTitle(navLabelChildList.Item(j).FirstChild.InnerText);
                                        }
                                        catch (Exception ex)
                                        {
                                            newBookChap.setTitle("");
                                        }
                                    }
                                }
                            }
                        }
                        else if (navLabelOrContentOrNavPoint.Name.Equals("content"))
                        {
                            XmlAttributeCollection contentAttrs = navLabelOrContentOrNavPoint.Attributes;
                            if (contentAttrs != null)
                            {
                                // Unlike parseBookChap, a missing src or a failed decode is
                                // swallowed here, leaving the chapter's source empty instead of
                                // failing the parse.
                                try
                                {
                                    newBookChap.setSrc(MivaLiaUtility.urlDecode(contentAttrs.GetNamedItem("src").Value));
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                        }
                        else if (navLabelOrContentOrNavPoint.Name.Equals("navPoint"))
                        {
                            parseChildBookChap(navLabelOrContentOrNavPoint, newBookChap);
                        }
                    }
                }

                // As in parseBookChap, the node joins its parent only after its own children are
                // added.
                parentBookChap.insertChild(newBookChap);
            }
        }
    }
}
