/*
 * Reads an EPUB package document (OPF) from a stream or a file and fills an EPubInfo with book
 * metadata, manifest resources, reading order, and cover, thumbnail and table-of-contents paths.
 * The root must be "package". Its unique-identifier and version attributes are read first. Then
 * each metadata, manifest, spine or guide child is handed, in document order, to a reader for its
 * version. Version 3 uses the _V3 readers and skips the guide. Every reader writes into the
 * BookInfo and EBookResInfo owned by the EPubInfo, so the spine reader's toc lookup only finds
 * items the manifest reader has already registered.
 */
using System;
using System.IO;
using System.Xml;


namespace VelbeNia
{	
	/// <summary>
	/// Overrides both EPubResFile.parseInfo overloads and has no fields of its own, so nothing
	/// carries over between packages except what is written into the EPubInfo passed in.
	/// </summary>
	public class EPubFileOPF : EPubResFile
	{
		public EPubFileOPF()
		{
		}

		/// <summary>
		/// Parses a package read from the stream and returns true once every child section has been
		/// handled. Any exception thrown while loading or reading returns false, but whatever was
		/// already written into books stays there.
		/// </summary>
		override public bool parseInfo(EPubInfo books, Stream isInfo)
		{
			
			try
			{				
				XmlDocument doc = new XmlDocument();
				// With no resolver, external DTDs or entities referenced by the document are not
				// fetched while loading.
				doc.XmlResolver = null;
				doc.Load( isInfo );

				XmlElement rootNode = doc.DocumentElement;

				// The root name is compared without its prefix, so both "package" and
				// "opf:package" are accepted; anything else returns false before books is touched.
				if ( this.getNodeName(  rootNode.Name ).Equals( "package" ) == false )
					return false;

				// This value is kept when the root has no unique-identifier attribute; the
				// metadata readers compare each identifier element's id against it.
				string strIdentifier = "2";
				string strVer = "";
				XmlAttributeCollection xnAttrCol = rootNode.Attributes;
				if ( xnAttrCol != null )
				{
					XmlNode xnAttr = xnAttrCol.GetNamedItem( "unique-identifier" );
					if ( xnAttr != null )
						strIdentifier = xnAttr.Value;

					xnAttr = xnAttrCol.GetNamedItem( "version" );
					if ( xnAttr != null )
					{
						strVer = xnAttr.Value;
						// Any version text containing "3" is normalised to "3", e.g. "3.0" becomes
						// "3". "2.0", or a missing attribute, leaves strVer other than "3", which
						// selects the older readers below.
						int index = strVer.IndexOf("3");
						if(index >= 0) strVer = "3";
					}
				}

				// Children are visited in document order, so a manifest that comes before the
				// spine is already registered when the spine is read. Comment nodes match none of
				// the names and are skipped.
				XmlNodeList childNodeList = rootNode.ChildNodes;
				for( int nLoop = 0; nLoop < childNodeList.Count; nLoop++ )
				{
					XmlNode xnode = childNodeList.Item( nLoop );
					string strName = xnode.Name;
					strName = this.getNodeName(strName);

					if( strName.Equals( "metadata" ) )
					{
						if(strVer.Equals("3")) this.parseMetaData_V3( xnode, books, strIdentifier );
						else                   this.parseMetaData( xnode, books, strIdentifier );
					}
					else if( strName.Equals( "manifest" ) )
					{
						if(strVer.Equals("3")) this.parseManifest_V3( xnode, books );
						else                   this.parseManifest( xnode, books );
					}
					else if( strName.Equals( "spine" ) )
					{
						if(strVer.Equals("3")) this.parseSpine_V3( xnode, books );
						else                   this.parseSpine( xnode, books );
					}
					else if( strName.Equals( "guide" ) && !strVer.Equals("3"))
					{
						// The guide is read only for packages that are not version 3, and it only
						// fills cover paths the manifest left empty.
						this.parseGuide( xnode, books );
					}
				}
			}
			catch(Exception ex)
			{
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Loads the package from a file path and delegates to _parsing; a load failure is caught
		/// here and returns false.
		/// </summary>
		override public bool parseInfo(EPubInfo bookInfo, string strFilePath)
		{
			try
			{				
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load( strFilePath );

				XmlElement rootNode = doc.DocumentElement;
				return _parsing( bookInfo, (System.Xml.XmlElement) rootNode );
			}
			catch (Exception e)
			{
			}

			return false;
		}	
		/// <summary>
		/// Holds the same root check, version detection and section dispatch as the stream
		/// overload, as a separate copy, so a change made to one does not reach the other.
		/// </summary>
		private bool _parsing( EPubInfo books, System.Xml.XmlElement rootNode )
		{
			try
			{				
				if ( this.getNodeName(  rootNode.Name ).Equals( "package" ) == false )
					return false;

				string strIdentifier = "2";
				string strVer = "";
				XmlAttributeCollection xnAttrCol = rootNode.Attributes;
				if ( xnAttrCol != null )
				{
					XmlNode xnAttr = xnAttrCol.GetNamedItem( "unique-identifier" );
					if ( xnAttr != null )
						strIdentifier = xnAttr.Value;

					xnAttr = xnAttrCol.GetNamedItem( "version" );
					if ( xnAttr != null )
					{
						strVer = xnAttr.Value;
						int index = strVer.IndexOf("3");
						if(index >= 0) strVer = "3";
					}
				}

				XmlNodeList childNodeList = rootNode.ChildNodes;
				for( int nLoop = 0; nLoop < childNodeList.Count; nLoop++ )
				{
					XmlNode xnode = childNodeList.Item( nLoop );
					string strName = xnode.Name;
					strName = this.getNodeName(strName);

					if( strName.Equals( "metadata" ) )
					{
						if(strVer.Equals("3")) this.parseMetaData_V3( xnode, books, strIdentifier );
						else                   this.parseMetaData( xnode, books, strIdentifier );
					}
					else if( strName.Equals( "manifest" ) )
					{
						if(strVer.Equals("3")) this.parseManifest_V3( xnode, books );
						else                   this.parseManifest( xnode, books );
					}
					else if( strName.Equals( "spine" ) )
					{
						if(strVer.Equals("3")) this.parseSpine_V3( xnode, books );
						else                   this.parseSpine( xnode, books );
					}
					else if( strName.Equals( "guide" ) && !strVer.Equals("3"))
					{
						this.parseGuide( xnode, books );
					}
				}
			}
			catch(Exception ex)
			{
				return false;
			}

			return true;
		}
		/// <summary>
		/// Strips a namespace prefix up to the first colon: "dc:title" gives "title", "title" is
		/// returned unchanged, and "a:b:c" gives "b:c".
		/// </summary>
		private string getNodeName(string strName)
		{
			int index = strName.IndexOf(":");
			if(index < 0) return strName;
			return strName.Substring(index + 1, strName.Length - (index + 1));
		}
		/// <summary>
		/// Reads older-format metadata into the shared BookInfo. Each recognised element overwrites
		/// its field, so with two creator elements the later one is kept. Only the element's first
		/// child node supplies the text.
		/// </summary>
		private void parseMetaData( XmlNode metadataChildNode, EPubInfo books, string strUniqueIdentifier )
		{
			BookInfo bookInfo = books.getBookInfo();
			
			XmlNodeList nodeList = metadataChildNode.ChildNodes;
			if( nodeList == null ) return;

			for( int nLoop = 0; nLoop < nodeList.Count; nLoop++ )
			{
				XmlNode node = nodeList.Item( nLoop );
				
				string strNodeName = node.Name;
				strNodeName = this.getNodeName(strNodeName);

				if( strNodeName.Equals("title") )
				{
					XmlNode childNode = node.FirstChild;
					if( childNode != null )
						bookInfo.m_strTitle = childNode.InnerText;
				}
				else if( strNodeName.Equals("creator") )
				{
					XmlNode childNode = node.FirstChild;
					if( childNode != null )
						bookInfo.m_strCreator = childNode.InnerText;
				}
				else if( strNodeName.Equals("description") )
				{
					XmlNode childNode = node.FirstChild;
					if( childNode != null )
						bookInfo.m_strDescription = childNode.InnerText;
				}
				else if( strNodeName.Equals("publisher") )
				{
					XmlNode childNode = node.FirstChild;
					if( childNode != null )
						bookInfo.m_strPublisher = childNode.InnerText;
				}
				else if( strNodeName.Equals("date") )
				{
					XmlNode childNode = node.FirstChild;
					if( childNode != null )
						bookInfo.m_strDate = childNode.InnerText;

					XmlAttributeCollection xnDateAttrCol = node.Attributes;
					if( xnDateAttrCol != null )
					{	
						// The attribute is looked up by its literal qualified name, so an event
						// attribute written with a different prefix is not found.
						XmlNode xnAttr = xnDateAttrCol.GetNamedItem("opf:event");
						if( xnAttr != null )
						{
							bookInfo.m_strDateEvent = xnAttr.Value;
						}
					}
				}
				else if( strNodeName.Equals("meta") )
				{
					XmlNode childNode = node.FirstChild;
					if( childNode != null )
						bookInfo.m_strDate = childNode.Value;

					XmlAttributeCollection xnDateAttrCol = node.Attributes;
					if( xnDateAttrCol != null )
					{	
						// Only meta elements named ebook_type or ReadDirection are read, and their
						// value comes from the content attribute.
						XmlNode xnAttr = xnDateAttrCol.GetNamedItem("name");
						if( xnAttr != null )
						{
							String strAttribName = xnAttr.Value;
							if(strAttribName.Equals("ebook_type"))
							{
								XmlNode xnAttrValue = xnDateAttrCol.GetNamedItem("content");
								if( xnAttrValue != null )
								{
									bookInfo.m_strType = xnAttrValue.Value;
								}
							}
							else if(strAttribName.Equals("ReadDirection"))
							{
								XmlNode xnAttrValue = xnDateAttrCol.GetNamedItem("content");
								if( xnAttrValue != null )
								{
									bookInfo.m_strReadDirection = xnAttrValue.Value;
								}
							}
						}
					}
				}
				else if( strNodeName.Equals("identifier") )
				{
					XmlAttributeCollection xnIdentifierAttrCol = node.Attributes;
					string strId = "";

					if( xnIdentifierAttrCol != null )
					{
						XmlNode xnAttr = xnIdentifierAttrCol.GetNamedItem("id");
						if( xnAttr != null )
							strId = xnAttr.Value;
					}

					// The identifier whose id matches the package's unique-identifier becomes the
					// main identity. The same element can also fill a scheme-specific field below.
					if( strId.Equals( strUniqueIdentifier ) )
					{
						XmlNode childNode = node.FirstChild;
						if( childNode != null )
						{
							bookInfo.m_strIdent = childNode.InnerText;
							bookInfo.m_strIdentId = strUniqueIdentifier;
						}
					}

					string strScheme = "";
					if( xnIdentifierAttrCol != null )
					{
						XmlNode xnAttr = xnIdentifierAttrCol.GetNamedItem("opf:scheme");
						if( xnAttr != null )
							strScheme = xnAttr.Value;
					}

					// The scheme match ignores case, so "isbn" and "ISBN" both fill the ISBN
					// fields, while the stored scheme keeps its original spelling.
					if( strScheme.ToUpper().Equals( "ISBN" ) )
					{
						XmlNode childNode = node.FirstChild;
						if( childNode != null )
							bookInfo.m_strIdentISBN = childNode.InnerText;

						if( xnIdentifierAttrCol != null )
						{
							XmlNode xnAttr = xnIdentifierAttrCol.GetNamedItem("id");
							if( xnAttr != null )
								bookInfo.m_strIdentISBNId = xnAttr.Value;
						}

						bookInfo.m_strIdentISBNScheme = strScheme;
					}
					else if( strScheme.ToUpper().Equals( "GUID" ) )
					{
						XmlNode childNode = node.FirstChild;
						if( childNode != null )
							bookInfo.m_strIdentGuid = childNode.InnerText;

						if( xnIdentifierAttrCol != null )
						{
							XmlNode xnAttr = xnIdentifierAttrCol.GetNamedItem("id");
							if( xnAttr != null )
								bookInfo.m_strIdentGuidId = xnAttr.Value;
						}

						bookInfo.m_strIdentGuidScheme = strScheme;
					}
					else if( strScheme.ToUpper().Equals( "UUID" ) )
					{
						XmlNode childNode = node.FirstChild;
						if( childNode != null )
							bookInfo.m_strIdentUUID = childNode.InnerText;

						if( xnIdentifierAttrCol != null )
						{
							XmlNode xnAttr = xnIdentifierAttrCol.GetNamedItem("id");
							if( xnAttr != null )
								bookInfo.m_strIdentUUIDId = xnAttr.Value;
						}

						bookInfo.m_strIdentUUIDScheme = strScheme;
					}
				}
			}
		}
		
		/// <summary>
		/// Newer-format metadata reader; apart from marking the version as "3" and not letting meta
		/// content replace an existing date, it reads the same fields in the same way as the older one.
		/// </summary>
		private void parseMetaData_V3( XmlNode metadataChildNode, EPubInfo books, string strUniqueIdentifier )
		{
			BookInfo bookInfo = books.getBookInfo();
			// EPubInfo.getEPubVersion returns this value.
			bookInfo.m_strVer = "3";
			
			XmlNodeList nodeList = metadataChildNode.ChildNodes;
			if( nodeList == null ) return;

			for( int nLoop = 0; nLoop < nodeList.Count; nLoop++ )
			{
				XmlNode node = nodeList.Item( nLoop );
				
				string strNodeName = node.Name;
				strNodeName = this.getNodeName(strNodeName);

				if( strNodeName.Equals("title") )
				{
					XmlNode childNode = node.FirstChild;
					if( childNode != null )
						bookInfo.m_strTitle = childNode.InnerText;
				}
				else if( strNodeName.Equals("creator") )
				{
					XmlNode childNode = node.FirstChild;
					if( childNode != null )
						bookInfo.m_strCreator = childNode.InnerText;
				}
				else if( strNodeName.Equals("description") )
				{
					XmlNode childNode = node.FirstChild;
					if( childNode != null )
						bookInfo.m_strDescription = childNode.InnerText;
				}
				else if( strNodeName.Equals("publisher") )
				{
					XmlNode childNode = node.FirstChild;
					if( childNode != null )
						bookInfo.m_strPublisher = childNode.InnerText;
				}
				else if( strNodeName.Equals("date") )
				{
					XmlNode childNode = node.FirstChild;
					if( childNode != null )
						bookInfo.m_strDate = childNode.InnerText;

					XmlAttributeCollection xnDateAttrCol = node.Attributes;
					if( xnDateAttrCol != null )
					{	
						XmlNode xnAttr = xnDateAttrCol.GetNamedItem("opf:event");
						if( xnAttr != null )
						{
							bookInfo.m_strDateEvent = xnAttr.Value;
						}
					}
				}
				else if( strNodeName.Equals("meta") )
				{
					XmlNode childNode = node.FirstChild;
					if( childNode != null && String.IsNullOrEmpty( bookInfo.m_strDate ) )
						bookInfo.m_strDate = childNode.Value;

					XmlAttributeCollection xnDateAttrCol = node.Attributes;
					if( xnDateAttrCol != null )
					{	
						XmlNode xnAttr = xnDateAttrCol.GetNamedItem("name");
						if( xnAttr != null )
						{
							String strAttribName = xnAttr.Value;
							if(strAttribName.Equals("ebook_type"))
							{
								XmlNode xnAttrValue = xnDateAttrCol.GetNamedItem("content");
								if( xnAttrValue != null )
								{
									bookInfo.m_strType = xnAttrValue.Value;
								}
							}
							else if(strAttribName.Equals("ReadDirection"))
							{
								XmlNode xnAttrValue = xnDateAttrCol.GetNamedItem("content");
								if( xnAttrValue != null )
								{
									bookInfo.m_strReadDirection = xnAttrValue.Value;
								}
							}
						}
					}
				}
				else if( strNodeName.Equals("identifier") )
				{
					XmlAttributeCollection xnIdentifierAttrCol = node.Attributes;
					string strId = "";

					if( xnIdentifierAttrCol != null )
					{
						XmlNode xnAttr = xnIdentifierAttrCol.GetNamedItem("id");
						if( xnAttr != null )
							strId = xnAttr.Value;
					}

					if( strId.Equals( strUniqueIdentifier ) )
					{
						XmlNode childNode = node.FirstChild;
						if( childNode != null )
						{
							bookInfo.m_strIdent = childNode.InnerText;
							bookInfo.m_strIdentId = strUniqueIdentifier;
						}
					}

					string strScheme = "";
					if( xnIdentifierAttrCol != null )
					{
						XmlNode xnAttr = xnIdentifierAttrCol.GetNamedItem("opf:scheme");
						if( xnAttr != null )
							strScheme = xnAttr.Value;
					}

					if( strScheme.ToUpper().Equals( "ISBN" ) )
					{
						XmlNode childNode = node.FirstChild;
						if( childNode != null )
							bookInfo.m_strIdentISBN = childNode.InnerText;

						if( xnIdentifierAttrCol != null )
						{
							XmlNode xnAttr = xnIdentifierAttrCol.GetNamedItem("id");
							if( xnAttr != null )
								bookInfo.m_strIdentISBNId = xnAttr.Value;
						}

						bookInfo.m_strIdentISBNScheme = strScheme;
					}
					else if( strScheme.ToUpper().Equals( "GUID" ) )
					{
						XmlNode childNode = node.FirstChild;
						if( childNode != null )
							bookInfo.m_strIdentGuid = childNode.InnerText;

						if( xnIdentifierAttrCol != null )
						{
							XmlNode xnAttr = xnIdentifierAttrCol.GetNamedItem("id");
							if( xnAttr != null )
								bookInfo.m_strIdentGuidId = xnAttr.Value;
						}

						bookInfo.m_strIdentGuidScheme = strScheme;
					}
					else if( strScheme.ToUpper().Equals( "UUID" ) )
					{
						XmlNode childNode = node.FirstChild;
						if( childNode != null )
							bookInfo.m_strIdentUUID = childNode.InnerText;

						if( xnIdentifierAttrCol != null )
						{
							XmlNode xnAttr = xnIdentifierAttrCol.GetNamedItem("id");
							if( xnAttr != null )
								bookInfo.m_strIdentUUIDId = xnAttr.Value;
						}

						bookInfo.m_strIdentUUIDScheme = strScheme;
					}
				}
			}
		}

		/// <summary>
		/// Registers each manifest item (id, URL-decoded href, media type) with the book's
		/// resources. It picks out CSS files, cover and thumbnail images and the NCX file by
		/// matching substrings of the item id.
		/// </summary>
		private void parseManifest( XmlNode manifestNode, EPubInfo books )
		{
			EBookResInfo bookRes = books.getBookRes();

			XmlNodeList nodeList = manifestNode.ChildNodes;
			if( nodeList == null ) return;

			for( int nLoop = 0; nLoop < nodeList.Count; nLoop++ )
			{
				XmlNode node = nodeList.Item( nLoop );
				
				if( this.getNodeName(node.Name).Equals("item") )
				{
					XmlAttributeCollection xnAttrCol = node.Attributes;
					if( xnAttrCol != null )
					{
						// Any attribute missing from the element leaves whatever value
						// createBookItem gave that field.
						BookItem bookItem = bookRes.createBookItem();
						XmlNode xnAttr = null;

						xnAttr = xnAttrCol.GetNamedItem( "id" );
						if( xnAttr != null )
							bookItem.strId = xnAttr.Value;

						xnAttr = xnAttrCol.GetNamedItem("href");
						if( xnAttr != null )
							bookItem.strHref = MivaLiaUtility.urlDecode(xnAttr.Value);

						xnAttr = xnAttrCol.GetNamedItem("media-type");
						if( xnAttr != null )
							bookItem.strMediaType = xnAttr.Value;
						
						bookRes.addItem( bookItem );

						// CSS paths are kept in a separate list as well as in the item list, using
						// the decoded href.
						if( bookItem.strMediaType.Equals("text/css") )
							bookRes.addCSSPath( bookItem.strHref );

						// Id tests ignore case and run in this order, so an id containing both
						// "cover" and "ncx" is treated only as a cover. For example, id
						// "Cover-Image" with media type image/png sets the cover path. An id
						// containing "cover" with a non-image type sets nothing.
						string strLowerId = bookItem.strId.ToLower();
						if ( strLowerId.IndexOf("cover") != -1 )
						{				
							if ( bookItem.strMediaType.Equals("image/jpeg")
								|| bookItem.strMediaType.Equals("image/png")
								|| bookItem.strMediaType.Equals("image/gif") )
							{
								books.getBookInfo().m_strCoverPath = bookItem.strHref;								
							}
						}
						else if ( strLowerId.IndexOf("thumnail") != -1 )
						{				
							if ( bookItem.strMediaType.Equals("image/jpeg")
								|| bookItem.strMediaType.Equals("image/png")
								|| bookItem.strMediaType.Equals("image/gif") )
							{
								books.getBookInfo().m_strCoverThumnailPath = bookItem.strHref;								
							}
						}
						else if ( strLowerId.IndexOf("ncx") != -1 )
						{				
							// The stored NCX path is the OPF's folder plus this href, e.g.
							// "OEBPS/" + "toc.ncx" gives "OEBPS/toc.ncx".
							books.setEPubResPath_NCX( bookItem.strHref );						
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Registers items the same way as parseManifest, but finds the cover and table of contents
		/// through the properties attribute instead of the id, and sets no NCX path.
		/// </summary>
		private void parseManifest_V3( XmlNode manifestNode, EPubInfo books )
		{
			EBookResInfo bookRes = books.getBookRes();

			XmlNodeList nodeList = manifestNode.ChildNodes;
			if( nodeList == null ) return;

			for( int nLoop = 0; nLoop < nodeList.Count; nLoop++ )
			{
				XmlNode node = nodeList.Item( nLoop );
				
				if( this.getNodeName(node.Name).Equals("item") )
				{
					XmlAttributeCollection xnAttrCol = node.Attributes;
					if( xnAttrCol != null )
					{
						BookItem bookItem = bookRes.createBookItem();
						XmlNode xnAttr = null;

						xnAttr = xnAttrCol.GetNamedItem( "id" );
						if( xnAttr != null )
							bookItem.strId = xnAttr.Value;

						xnAttr = xnAttrCol.GetNamedItem( "properties" );
						if( xnAttr != null )
							bookItem.strProperties = xnAttr.Value;

						xnAttr = xnAttrCol.GetNamedItem("href");
						if( xnAttr != null )
							bookItem.strHref = MivaLiaUtility.urlDecode(xnAttr.Value);

						xnAttr = xnAttrCol.GetNamedItem("media-type");
						if( xnAttr != null )
							bookItem.strMediaType = xnAttr.Value;
						
						bookRes.addItem( bookItem );
						if( bookItem.strMediaType.Equals("text/css") )
							bookRes.addCSSPath( bookItem.strHref );

						// The whole properties value must equal "cover-image" or "nav" after
						// lowercasing. A cover image sets both the cover and the thumbnail path to
						// the same href.
						string strProperties = bookItem.strProperties.ToLower();
						if ( strProperties.Equals("cover-image") )
						{				
							if ( bookItem.strMediaType.Equals("image/jpeg") || bookItem.strMediaType.Equals("image/png") || bookItem.strMediaType.Equals("image/gif") )
							{
								BookInfo bookInfo = books.getBookInfo();
								bookInfo.m_strCoverPath = bookItem.strHref;	
								bookInfo.m_strCoverThumnailPath = bookItem.strHref;
							}
						}
						else if ( strProperties.Equals("nav") )
						{				
							// Only an XHTML nav document becomes the table-of-contents path,
							// stored without the OPF folder prefix that NCX paths get.
							if ( bookItem.strMediaType.Equals("application/xhtml+xml") )
								books.getBookInfo().m_strTocPath = bookItem.strHref;						
						}
					}
				}
			}
		}

		/// <summary>
		/// Records the reading order. When the manifest did not already yield an NCX path, it takes
		/// that path from the spine's toc attribute.
		/// </summary>
		private void parseSpine( XmlNode spineNode, EPubInfo books )
		{
			EBookResInfo bookRes = books.getBookRes();

			if ( books.m_strFileNameNCX.Equals("") )
			{
				XmlAttributeCollection xnAttrCol = spineNode.Attributes;
				if( xnAttrCol != null )
				{
					XmlNode xnAttr = xnAttrCol.GetNamedItem( "toc" );
					if( xnAttr != null )
					{
						// The toc value is an item id looked up among the items parseManifest
						// registered, so it resolves only if the manifest came earlier in the
						// document.
						BookItem bookItem = bookRes.getItem(xnAttr.Value);
						books.setEPubResPath_NCX( bookItem.strHref );
					}
				}
			}

			XmlNodeList nodeList = spineNode.ChildNodes;
			if( nodeList == null ) return;

			// Spine indexes count only itemref elements that carry idref, starting at 0. With
			// three itemrefs where the second lacks idref, the first and third get 0 and 1.
			int nSpineId = 0;
			for( int nLoop = 0; nLoop < nodeList.Count; nLoop++ )
			{
				XmlNode node = nodeList.Item( nLoop );
				
				// The prefix is stripped first, so "opf:itemref" is counted as well.
				if( this.getNodeName(node.Name).Equals("itemref"))
				{
					XmlAttributeCollection xnAttrCol = node.Attributes;
					if( xnAttrCol != null )
					{
						XmlNode xnAttr = xnAttrCol.GetNamedItem( "idref" );
						if( xnAttr != null )
						{
							bookRes.addSpine( nSpineId ++, xnAttr.Value );
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Numbers the reading order the same way as parseSpine, but ignores the toc attribute.
		/// </summary>
		private void parseSpine_V3( XmlNode spineNode, EPubInfo books )
		{
			EBookResInfo bookRes = books.getBookRes();


			XmlNodeList nodeList = spineNode.ChildNodes;
			if( nodeList == null ) return;

			int nSpineId = 0;
			for( int nLoop = 0; nLoop < nodeList.Count; nLoop++ )
			{
				XmlNode node = nodeList.Item( nLoop );
				
				if( this.getNodeName(node.Name).Equals("itemref"))
				{
					XmlAttributeCollection xnAttrCol = node.Attributes;
					if( xnAttrCol != null )
					{
						XmlNode xnAttr = xnAttrCol.GetNamedItem( "idref" );
						if( xnAttr != null )
						{
							bookRes.addSpine( nSpineId ++, xnAttr.Value );
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Fills the cover and thumbnail paths from guide references whose type contains "cover" or
		/// "thum" (case ignored), but only where the manifest left the path empty. Guide hrefs are
		/// stored as written, without URL decoding or folder prefix.
		/// </summary>
		private void parseGuide( XmlNode guideNode, EPubInfo books )
		{
			BookInfo bookInfo = books.getBookInfo();
			XmlNodeList nodeList = guideNode.ChildNodes;
			if( nodeList == null ) return;

			for( int nLoop = 0; nLoop < nodeList.Count; nLoop++ )
			{
				XmlNode node = nodeList.Item( nLoop );
				
				if( this.getNodeName(node.Name).Equals("reference"))
				{
					XmlAttributeCollection xnAttrCol = node.Attributes;
					if( xnAttrCol != null )
					{
						XmlNode xnAttr = xnAttrCol.GetNamedItem( "type" );

						if( xnAttr != null )
						{
							string strType = xnAttr.Value.ToLower();
							// A type containing both, such as "cover-thumb", goes to the cover
							// branch only.
							if ( strType.IndexOf("cover") != -1 )
							{
								if ( bookInfo.m_strCoverPath.Length == 0 )
								{
									XmlNode xnAttr1 = xnAttrCol.GetNamedItem( "href" );
									if( xnAttr1 != null )
									{
										bookInfo.m_strCoverPath = xnAttr1.Value;
									}
								}
							}
							else if ( strType.IndexOf("thum") != -1 )
							{
								if ( bookInfo.m_strCoverThumnailPath.Length == 0 )
								{
									XmlNode xnAttr1 = xnAttrCol.GetNamedItem( "href" );
									if( xnAttr1 != null )
									{
										bookInfo.m_strCoverThumnailPath = xnAttr1.Value;
									}
								}
							}
						}
					}
				}
			}
		}		
	}
}
