/*
 * Reads the EPUB container document and records the package document's path in EPubInfo through
 * setEPubResPath_OPF. One overload parses a stream and the other a file path. Both load with no
 * XmlResolver, so external resources such as a DTD are not fetched, and both turn any exception
 * into false.
 */
using System;
using System.Xml;
using System.IO;

namespace VelbeNia
{
    public class EPubFileContainer : EPubResFile
    {
        /// <summary>
        /// A null or non-XML stream makes Load throw, and the catch turns that into false; this is
        /// how a missing container entry shows up in EPubFileLoader as code 3.
        /// </summary>
        public override bool parseInfo(EPubInfo bookInfo, System.IO.Stream isInfo)
        {
            try
            {
                XmlDocument _document = new XmlDocument();
                _document.XmlResolver = null;
                _document.Load(isInfo);

                XmlElement rootNode = _document.DocumentElement;
                // Compares the qualified name, so the root must be an unprefixed container
                // element; a prefixed root such as ocf:container returns false.
                if (rootNode.Name.Equals("container") == false)
                {
                    return false;
                }

                XmlNodeList rootList = rootNode.ChildNodes;
                // Searches exactly two levels below the root, matching rootfile elements that are
                // grandchildren of container, such as container/rootfiles/rootfile.
                for (int i = 0; i < rootList.Count; i++)
                {
                    XmlNode mimeTypeNode = rootList.Item(i);
                    XmlNodeList rootChildNodeList = mimeTypeNode.ChildNodes;
                    for (int j = 0; j < rootChildNodeList.Count; j++)
                    {
                        XmlNode rootChildNode = rootChildNodeList.Item(j);
                        if (rootChildNode.Name.Equals("rootfile") == true)
                        {
                            // A rootfile without media-type or full-path throws a
                            // NullReferenceException, which the catch reports as false.
                            if (rootChildNode.Attributes.GetNamedItem("media-type").Value.Equals("application/oebps-package+xml"))
                            {
                                string strPackageValue = rootChildNode.Attributes.GetNamedItem("full-path").Value;
                                if (strPackageValue.Length > 0)
                                {
                                    // Each matching rootfile with a nonempty full-path calls the
                                    // setter, in document order; an empty full-path is skipped.
                                    bookInfo.setEPubResPath_OPF(strPackageValue);
                                }
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Loads from a file and hands the root to _parsing; load errors return false.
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
        /// Same walk as the stream overload of parseInfo. Returns false when the root is not
        /// container or when any step throws.
        /// </summary>
        private bool _parsing(EPubInfo bookInfo, XmlElement rootNode)
        {
            try
            {
                if (rootNode.Name.Equals("container") == false)
                {
                    return false;
                }

                XmlNodeList rootList = rootNode.ChildNodes;
                for (int i = 0; i < rootList.Count; i++)
                {
                    XmlNode mimeTypeNode = rootList.Item(i);
                    XmlNodeList rootChildNodeList = mimeTypeNode.ChildNodes;
                    for (int j = 0; j < rootChildNodeList.Count; j++)
                    {
                        XmlNode rootChildNode = rootChildNodeList.Item(j);
                        if (rootChildNode.Name.Equals("rootfile") == true)
                        {
                            if (rootChildNode.Attributes.GetNamedItem("media-type").Value.Equals("application/oebps-package+xml"))
                            {
                                string strPackageValue = rootChildNode.Attributes.GetNamedItem("full-path").Value;
                                if (strPackageValue.Length > 0)
                                {
                                    bookInfo.setEPubResPath_OPF(strPackageValue);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                return false;
            }

            return true;
        }
    }
}
