/*
 * Converts one XHTML content file of a book into paragraph and data elements on a BookToc.
 * createRenderHtml reads the file the toc points to, parses it with HtmlAgilityPack, and hands the
 * tree to ConvertTo. ConvertTo registers linked stylesheets with ParaManager and passes the body
 * to extractFromBodyParent. That method recurses through the body. It opens a paragraph for each
 * p, list or heading and appends text, line-break and image elements to the toc's selected
 * paragraph. Italic, bold, underline, strike-through and color are carried down through div and
 * span. Style values per selector are resolved through the CssParser and cached on it. The block
 * font and the current anchor target live in fields shared across the recursion, so the toc and
 * managers must be set before the walk starts.
 */
using System;
using HtmlAgilityPack;
using System.IO;
using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using System.Drawing;
using System.Text.RegularExpressions;
using BriviVik.Html.Core;

namespace BriviVik.Html.Rendering
{
  /// <summary>
  /// Walk state is kept in instance fields rather than passed along. createRenderHtml resets only
  /// the toc, the file path and the managers. Anchor and font state left from a previous run stays
  /// until the new walk overwrites it.
  /// </summary>
  public class CreateRenderTag
  {
    /// <summary>
    /// Image cache taken from ImgManager.getInstance(). It is looked up and filled using the img
    /// src value exactly as written in the markup.
    /// </summary>
    ImgManager ImgMgr;
    /// <summary>
    /// Supplies the CssParser and the named FontInfo objects, and receives the resolved path of
    /// every link element found outside the body.
    /// </summary>
    ParaManager mParaMgr;
    /// <summary>
    /// Absolute path of the file being converted. Relative link href and img src values are
    /// resolved against it through Utility.getAbsoluteFilePath.
    /// </summary>
    private String ContentFileLocation = "";
    /// <summary>
    /// href of the a element currently being walked. While isStartTagAnchor is set, it is copied
    /// onto every text element, br placeholder and image created. It is reset to empty on leaving
    /// the anchor and at each p, list or heading.
    /// </summary>
    private String TagAnchorSrc = "";
    private int TagAnchorPos = -1;
    private Boolean isFirstTxtDataEleInPara = true;
    private bool HasLineBreak = false;

    /// <summary>
    /// Besides reading the parsed CSS, this object holds the per-selector caches that the element
    /// cases fill. The keys are a bare tag name or "." plus a class attribute.
    /// </summary>
    private CssParser StyleParser = null;
    /// <summary>
    /// Font of the enclosing block (RoStyleP or one of RoStyleH1 to RoStyleH6). Every text element
    /// takes its FF and FS from here. Italic, bold, decoration and color travel instead as
    /// arguments of extractFromBodyParent.
    /// </summary>
    private FontInfo ParentTagFontInfo = null;
    /// <summary>
    /// Set only while an a element's children are being walked. It is cleared when that element
    /// ends and whenever a p, list or heading starts.
    /// </summary>
    private Boolean isStartTagAnchor = false;

    /// <summary>
    /// Target toc for this file. The text, br, a and img cases check getSelectedPara() for null and
    /// open a P_P paragraph before calling createDataElement.
    /// </summary>
    private BookToc SpineToc = null;

    /// <summary>
    /// Reads the whole file into memory before parsing. It returns true whenever it finishes; a
    /// missing file or read error surfaces as an exception from the StreamReader rather than as
    /// false.
    /// </summary>
    public bool createRenderHtml(BookToc toc)
    {
      SpineToc = toc;
      this.ContentFileLocation = toc.FileFullPath;

      String sContentBody = "";
      StreamReader streamReader = new StreamReader(ContentFileLocation);
      sContentBody = streamReader.ReadToEnd();
      streamReader.Close();

      // The managers and parser are fetched before the walk because ConvertTo and
      // extractFromBodyParent use them without null checks. ConvertTo is public, but calling it
      // before this method has run leaves these fields null.
      mParaMgr = ParaManager.getInstance();
      ImgMgr = ImgManager.getInstance();
      StyleParser = mParaMgr.getCSSParser();

      HtmlDocument doc = new HtmlDocument();
      doc.LoadHtml(sContentBody);
      // Starting at the document node, ConvertTo descends through html and head to reach body.
      // Only content under body produces paragraphs.
      ConvertTo(doc.DocumentNode);

      // A file whose walk left the toc with no paragraph still ends up with one P_P holding a
      // single space in the default RoStyleP font with no styling. This covers an empty body, a
      // body of only whitespace, or no body at all.
      if (SpineToc.getParaSize() == 0)
      {
        SpineToc.startPara(RenderHTMLNodeType.P_P);
        // Get-or-create: the first lookup of "RoStyleP" finds nothing, so a default FontInfo is
        // built and registered with ParaManager. Later lookups by that name can then find it
        // instead of building another.
        FontInfo fi = mParaMgr.getFontInfo("RoStyleP");
        if (fi == null)
        {
          fi = new FontInfo();
          mParaMgr.setFontInfo("RoStyleP", fi);
        }
        this.ParentTagFontInfo = fi;
        DataElement curTxtDataEle = SpineToc.createDataElement(RenderHTMLNodeType.D_Txt);
        String txtColor = "";
        // The color is an empty local because this overload takes it by ref. The four false flags
        // mean no italic, bold, underline or strike-through.
        curTxtDataEle.setFontInfo(ref ParentTagFontInfo.FF, ParentTagFontInfo.FS, false, false, false, false, ref txtColor);
        curTxtDataEle.TextData = " ";
      }
      return true;
    }

    /// <summary>
    /// Children are visited in document order. A link inside a head that precedes body therefore
    /// reaches ParaManager before any body text is converted.
    /// </summary>
    private void ConvertContentTo(HtmlNode node)
    {
      foreach (HtmlNode subnode in node.ChildNodes)
      {
        this.ConvertTo(subnode);
      }
    }

    /// <summary>
    /// Outside body, the only output is stylesheet registration. A comment is ignored, and p,
    /// headings, br and title are skipped with their whole subtrees. Any other element is descended
    /// into, so html and head lead on to body and link.
    /// </summary>
    public void ConvertTo(HtmlNode node)
    {
      switch (node.NodeType)
      {
        case HtmlNodeType.Comment:
          break;
        case HtmlNodeType.Document:
          this.ConvertContentTo(node);
          break;
        case HtmlNodeType.Text:
          string parentName = node.ParentNode.Name;
          if (parentName == "script" || parentName == "style")
            break;

          string html = ((HtmlTextNode)node).Text;
          if (HtmlNode.IsOverlappedClosingElement(html))
            break;
          break;

        case HtmlNodeType.Element:
          // 각 엘리먼트별로 분기해서 처리하도록 함
          if (node.Name.Equals("body"))
          {
            if (node.HasChildNodes)
            {
              String txtColor = "";
              extractFromBodyParent(node, false, false, false, false, ref txtColor);
            }
          }
          else if (node.Name.Equals("link"))
          {
            // A missing href yields "none", which is still resolved and passed to setCSS. Every
            // link element is registered this way; its rel attribute is not checked.
            String cssPath = node.GetAttributeValue("href", "none");
            String CSSpath = Utility.getAbsoluteFilePath(this.ContentFileLocation, cssPath);
            mParaMgr.setCSS(CSSpath);
          }
          else
          {
            String strClassAttr = node.GetAttributeValue("class", "RCSS");

            //p, br, title은 제외, div와 span은 폰트 정보가 있어서 하위 태그를 순회하도록 함
            switch (node.Name)
            {
              case "p":
              case "h1":
              case "h2":
              case "h3":
              case "h4":
              case "h5":
              case "h6":
                break;
              case "br":
                break;
              case "title":  //xhtml에는 있지만 epub3에는 없음
                break;
              // Elements not listed above, such as html, head or an unknown wrapper, are
              // transparent here. Their children get the same treatment as the node itself.
              default:
                if (node.HasChildNodes)
                {
                  ConvertContentTo(node);
                }
                break;
            }
          }
          break;
      }
    }

    /// <summary>
    /// Recursive core of the conversion. The boolean parameters and strParentTxtColor carry the
    /// inline styling inherited from enclosing div and span elements. Paragraph boundaries come
    /// only from the p, list and heading cases. Text, br, a and img append to the toc's selected
    /// paragraph and open a P_P first when none is selected. The color is forwarded by ref to
    /// setFontInfo and to the a and default children.
    /// </summary>
    private void extractFromBodyParent(HtmlNode bodyNode, Boolean isParentItalic, Boolean isParentBold
        , Boolean isParentUnderLine, Boolean isParentStrikeLine, ref String strParentTxtColor)
    {
      foreach (HtmlNode childnode in bodyNode.ChildNodes)
      {
        switch (childnode.NodeType)
        {
          case HtmlNodeType.Comment:
            break;

          case HtmlNodeType.Text:
            String html = ((HtmlTextNode)childnode).Text;
            // Text recognised by HtmlNode.IsOverlappedClosingElement produces nothing. All other
            // text goes through whitespace normalisation.
            if (!HtmlNode.IsOverlappedClosingElement(html))
            {
              // Line breaks and runs of spaces and tabs collapse to one space, and leading space is
              // trimmed at the start of a paragraph and after a line break. Text that is only
              // whitespace is dropped.
              html = html.Replace("\r", "").Replace("\n", " ");
              // Worked trace: "\r\n  Hello\t world " becomes "   Hello\t world " after the two
              // replaces, then " Hello world " after this collapse. At a paragraph start it
              // becomes "Hello world ". The trailing space is kept, so it still separates this run
              // from the next element.
              html = Regex.Replace(html, @"[ \t\f]+", " ");
              ParaElement selPara = SpineToc.getSelectedPara();
              // Only the last element of the selected paragraph is inspected. A leading space
              // after an earlier text run or an image is kept; one right after a br's D_NL is
              // removed.
              if (selPara == null || selPara.getDataSize() == 0 || selPara.getData(selPara.getDataSize() - 1).Type == RenderHTMLNodeType.D_NL)
                html = html.TrimStart(' ');
              // String.Trim treats char.IsWhiteSpace characters as blank. A run of literal U+00A0
              // characters therefore counts as empty here, while the text "&nbsp;" does not.
              html = html.Trim().Length > 0 ? html : "";
              if (html.Length > 0)
              {
                // Loose text under body or a div, with no paragraph open, starts an implicit P_P
                // paragraph. It also switches the block font to RoStyleP, which every later text
                // element uses until another block changes it.
                if (this.SpineToc.getSelectedPara() == null)
                {
                  SpineToc.startPara(RenderHTMLNodeType.P_P);
                  FontInfo fi = mParaMgr.getFontInfo("RoStyleP");
                  if (fi == null)
                  {
                    fi = new FontInfo();
                    mParaMgr.setFontInfo("RoStyleP", fi);
                  }
                  this.ParentTagFontInfo = fi;
                }
                // Each surviving text node becomes exactly one D_Txt. For example, "a
                // <span>b</span> c" inside one p gives three elements, "a ", "b" and " c", each
                // with its own flags; the leading space of " c" survives because the last element
                // is text, not D_NL.
                DataElement curTxtDataEle = SpineToc.createDataElement(RenderHTMLNodeType.D_Txt);
                isFirstTxtDataEleInPara = false;

                //owner element의 폰트 정보가 적용됨
                curTxtDataEle.setFontInfo(ref this.ParentTagFontInfo.FF, ParentTagFontInfo.FS,
                    isParentItalic, isParentBold, isParentUnderLine, isParentStrikeLine, ref strParentTxtColor);

                // Text inside an anchor is tagged with the anchor's href so the element carries
                // the link target.
                if (isStartTagAnchor)
                  curTxtDataEle.AnchorScr = TagAnchorSrc;

                // Entities are decoded only after trimming. A leading "&nbsp;" therefore survives
                // as a non-breaking space.
                curTxtDataEle.TextData = HtmlEntity.DeEntitize(html);
              }
            }
            break;

          case HtmlNodeType.Element:
            // Elements under body dispatch by tag name. Any tag without its own case falls to
            // default and is only walked through.
            switch (childnode.Name)
            {
              case "p":
              case "ol":  //P와 구조가 같음, 별차이 없음.
              case "ul":  //P와 구조가 같음, 별차이 없음.
              case "dl":  //P와 구조가 같음
                // Locals declared in this section share the scope of the whole switch block. The
                // heading, br, div, span, a and img sections reuse fi, isItalic, isBold,
                // isAlignCenter, txtColor, txtDeco, strClass and tagname after assigning them
                // again, so those sections depend on these declarations staying here.
                FontInfo fi;
                Boolean isAlignCenter = false;
                Boolean isItalic = false, isBold = false;
                String txtColor = "", txtDeco = "";

                fi = mParaMgr.getFontInfo("RoStyleP");
                if (fi == null)
                {
                  fi = new FontInfo();
                  mParaMgr.setFontInfo("RoStyleP", fi);
                }

                // The block font switches to RoStyleP even when this element has no children and
                // no paragraph is opened.
                this.ParentTagFontInfo = fi;

                // Selector key: a classless element uses "p", even for ol, ul and dl. An element
                // with a class uses "." plus the whole class attribute, so class="a b" gives ".a
                // b". The key ignores the tag, so <p class="note"> and <h2 class="note"> read and
                // fill the same ".note" cache entries.
                String strClass = childnode.GetAttributeValue("class", "");
                String tagname = "";
                if (strClass.Equals(""))
                {
                  tagname = "p";
                }
                else
                {
                  tagname += ".";
                  tagname += strClass;
                }

                // Every property follows the same pattern: use the cached value if the parser has
                // one, otherwise compute it from the parsed CSS and store it. Each selector is
                // therefore resolved once per parser object. Alignment is reduced to a bool, so
                // only "center" becomes true; "right" or "justify" are stored as false.
                if (StyleParser.isContainsKey_CSS_Align(tagname))
                  isAlignCenter = StyleParser.getValue_CSS_Align(tagname);
                else if (StyleParser.getAlign(tagname).Equals("center"))
                {
                  isAlignCenter = true;
                  StyleParser.addData_CSS_Align(tagname, true);
                }
                else
                  StyleParser.addData_CSS_Align(tagname, false);

                // Color is stored even when it resolves to an empty string. A selector without a
                // color is then answered from the cache on later lookups, and empty means no
                // color.
                if (StyleParser.isContainsKey_CSS_Color(tagname))
                  txtColor = StyleParser.getValue_CSS_Color(tagname);
                else
                {
                  txtColor = StyleParser.getColor(tagname);
                  if (!txtColor.Equals(""))
                    StyleParser.addData_CSS_Color(tagname, txtColor);
                  else
                    StyleParser.addData_CSS_Color(tagname, "");
                }

                // The decoration value is kept as a whole string. Only the exact values
                // "underline" and "line-through" become flags further down, so a combined value
                // such as "underline line-through" sets neither.
                if (StyleParser.isContainsKey_CSS_TextDeco(tagname))
                  txtDeco = StyleParser.getValue_CSS_TextDeco(tagname);
                else
                {
                  txtDeco = StyleParser.getTextDeco(tagname);
                  if (!txtDeco.Equals(""))
                    StyleParser.addData_CSS_TextDeco(tagname, txtDeco);
                  else
                    StyleParser.addData_CSS_TextDeco(tagname, "");
                }

                // Bold and italic are cached as booleans the same way as alignment; a miss that
                // resolves to false is stored as false.
                if (StyleParser.isContainsKey_CSS_Bold(tagname))
                  isBold = StyleParser.getValue_CSS_Bold(tagname);
                else if (StyleParser.getBold(tagname) == true)
                {
                  isBold = true;
                  StyleParser.addData_CSS_Bold(tagname, true);
                }
                else
                  StyleParser.addData_CSS_Bold(tagname, false);

                if (StyleParser.isContainsKey_CSS_Italic(tagname))
                  isItalic = StyleParser.getValue_CSS_Italic(tagname);
                else if (StyleParser.getItalic(tagname) == true)
                {
                  isItalic = true;
                  StyleParser.addData_CSS_Italic(tagname, true);
                }
                else
                  StyleParser.addData_CSS_Italic(tagname, false);

                // Clearing the anchor fields here means an a that encloses this element stops
                // tagging its remaining content, because the a case does not restore them.
                this.isFirstTxtDataEleInPara = true;
                this.isStartTagAnchor = false; //anchor옆에 p같이 오는 경우가 있으니..
                this.TagAnchorSrc = "";

                // A childless element such as <p/> opens no paragraph. It still reaches endPara
                // below.
                if (childnode.HasChildNodes)
                {
                  // Style values are stored on the paragraph itself, and the same values are also
                  // passed down as arguments for each text element.
                  ParaElement p = SpineToc.startPara(RenderHTMLNodeType.P_P); //단락 시작

                  p.IsAlignCenter = isAlignCenter;
                  p.TxtColor = txtColor;
                  p.IsItalic = isItalic;
                  p.IsBold = isBold;
                  p.TxtDeco = txtDeco;

                  // The recursion gets this paragraph's own italic, bold and color, not the values
                  // passed into this call. A p inside a bold div therefore does not inherit bold
                  // unless its own selector sets it.
                  extractFromBodyParent(childnode, isItalic, isBold, txtDeco.Equals("underline"), txtDeco.Equals("line-through")
                      , ref txtColor);
                  // A paragraph that received no data, for example one holding only whitespace or
                  // an image whose file was missing, is handed back to cleanPara.
                  if (p.getDataSize() == 0)
                    SpineToc.cleanPara(p);
                }
                // endPara runs whether or not a paragraph was started above.
                SpineToc.endPara();//단락 끝

                break;

              // Same steps as the p case, except that a P_H1 paragraph is started first and the
              // block font comes from RoStyleH1. That font is built with new FontInfo(P_H1) on
              // first use. Unlike the p case, the block font changes only when the heading has
              // children.
              case "h1":
                this.isStartTagAnchor = false;
                this.TagAnchorSrc = "";
                if (childnode.HasChildNodes)
                {
                  ParaElement p = SpineToc.startPara(RenderHTMLNodeType.P_H1); //단락 시작

                  fi = mParaMgr.getFontInfo("RoStyleH1");
                  if (fi == null)
                  {
                    fi = new FontInfo(RenderHTMLNodeType.P_H1);
                    mParaMgr.setFontInfo("RoStyleH1", fi);
                  }

                  this.ParentTagFontInfo = fi;

                  isAlignCenter = false;
                  isItalic = false; isBold = false;
                  txtDeco = ""; txtColor = "";

                  strClass = childnode.GetAttributeValue("class", "");
                  tagname = "";
                  if (strClass.Equals(""))
                  {
                    // A classless h1 uses the key "h1"; a classed one shares the ".class" key with
                    // any other tag carrying that class.
                    tagname = "h1";
                  }
                  else
                  {
                    tagname += ".";
                    tagname += strClass;
                  }

                  if (StyleParser.isContainsKey_CSS_Align(tagname))
                    isAlignCenter = StyleParser.getValue_CSS_Align(tagname);
                  else if (StyleParser.getAlign(tagname).Equals("center"))
                  {
                    isAlignCenter = true;
                    StyleParser.addData_CSS_Align(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Align(tagname, false);

                  if (StyleParser.isContainsKey_CSS_Color(tagname))
                    txtColor = StyleParser.getValue_CSS_Color(tagname);
                  else
                  {
                    txtColor = StyleParser.getColor(tagname);
                    if (!txtColor.Equals(""))
                      StyleParser.addData_CSS_Color(tagname, txtColor);
                    else
                      StyleParser.addData_CSS_Color(tagname, "");
                  }

                  if (StyleParser.isContainsKey_CSS_TextDeco(tagname))
                    txtDeco = StyleParser.getValue_CSS_TextDeco(tagname);
                  else
                  {
                    txtDeco = StyleParser.getTextDeco(tagname);
                    if (!txtDeco.Equals(""))
                      StyleParser.addData_CSS_TextDeco(tagname, txtDeco);
                    else
                      StyleParser.addData_CSS_TextDeco(tagname, "");
                  }

                  if (StyleParser.isContainsKey_CSS_Bold(tagname))
                    isBold = StyleParser.getValue_CSS_Bold(tagname);
                  else if (StyleParser.getBold(tagname) == true)
                  {
                    isBold = true;
                    StyleParser.addData_CSS_Bold(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Bold(tagname, false);

                  if (StyleParser.isContainsKey_CSS_Italic(tagname))
                    isItalic = StyleParser.getValue_CSS_Italic(tagname);
                  else if (StyleParser.getItalic(tagname) == true)
                  {
                    isItalic = true;
                    StyleParser.addData_CSS_Italic(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Italic(tagname, false);

                  this.isFirstTxtDataEleInPara = true;

                  // This repeats the enclosing check and is always true at this point.
                  if (childnode.HasChildNodes)
                  {
                    p.IsAlignCenter = isAlignCenter;
                    p.TxtColor = txtColor;
                    p.IsItalic = isItalic;
                    p.IsBold = isBold;
                    p.TxtDeco = txtDeco;
                    // Unlike the p case, the paragraph's own TxtColor field is passed by ref. Any
                    // write made through setFontInfo or deeper calls lands in the paragraph rather
                    // than in a local copy.
                    extractFromBodyParent(childnode, p.IsItalic, p.IsBold, txtDeco.Equals("underline"), txtDeco.Equals("line-through")
                        , ref p.TxtColor);
                  }
                  if (p.getDataSize() == 0)
                    SpineToc.cleanPara(p);
                }
                SpineToc.endPara();//단락 끝

                break;

              // Same flow as h1 with P_H2 and the RoStyleH2 font; see the h1 case for the rules.
              case "h2":
                this.isStartTagAnchor = false;
                this.TagAnchorSrc = "";
                if (childnode.HasChildNodes)
                {
                  ParaElement p = SpineToc.startPara(RenderHTMLNodeType.P_H2); //단락 시작

                  fi = mParaMgr.getFontInfo("RoStyleH2");
                  if (fi == null)
                  {
                    fi = new FontInfo(RenderHTMLNodeType.P_H2);
                    mParaMgr.setFontInfo("RoStyleH2", fi);
                  }

                  this.isFirstTxtDataEleInPara = true;
                  this.ParentTagFontInfo = fi;

                  isAlignCenter = false;
                  isItalic = false; isBold = false;
                  txtDeco = ""; txtColor = "";

                  strClass = childnode.GetAttributeValue("class", "");
                  tagname = "";
                  if (strClass.Equals(""))
                  {
                    tagname = "h2";
                  }
                  else
                  {
                    tagname += ".";
                    tagname += strClass;
                  }

                  if (StyleParser.isContainsKey_CSS_Align(tagname))
                    isAlignCenter = StyleParser.getValue_CSS_Align(tagname);
                  else if (StyleParser.getAlign(tagname).Equals("center"))
                  {
                    isAlignCenter = true;
                    StyleParser.addData_CSS_Align(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Align(tagname, false);

                  if (StyleParser.isContainsKey_CSS_Color(tagname))
                    txtColor = StyleParser.getValue_CSS_Color(tagname);
                  else
                  {
                    txtColor = StyleParser.getColor(tagname);
                    if (!txtColor.Equals(""))
                      StyleParser.addData_CSS_Color(tagname, txtColor);
                    else
                      StyleParser.addData_CSS_Color(tagname, "");
                  }

                  if (StyleParser.isContainsKey_CSS_TextDeco(tagname))
                    txtDeco = StyleParser.getValue_CSS_TextDeco(tagname);
                  else
                  {
                    txtDeco = StyleParser.getTextDeco(tagname);
                    if (!txtDeco.Equals(""))
                      StyleParser.addData_CSS_TextDeco(tagname, txtDeco);
                    else
                      StyleParser.addData_CSS_TextDeco(tagname, "");
                  }

                  if (StyleParser.isContainsKey_CSS_Bold(tagname))
                    isBold = StyleParser.getValue_CSS_Bold(tagname);
                  else if (StyleParser.getBold(tagname) == true)
                  {
                    isBold = true;
                    StyleParser.addData_CSS_Bold(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Bold(tagname, false);

                  if (StyleParser.isContainsKey_CSS_Italic(tagname))
                    isItalic = StyleParser.getValue_CSS_Italic(tagname);
                  else if (StyleParser.getItalic(tagname) == true)
                  {
                    isItalic = true;
                    StyleParser.addData_CSS_Italic(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Italic(tagname, false);

                  this.isFirstTxtDataEleInPara = true;

                  if (childnode.HasChildNodes)
                  {
                    p.IsAlignCenter = isAlignCenter;
                    p.TxtColor = txtColor;
                    p.IsItalic = isItalic;
                    p.IsBold = isBold;
                    p.TxtDeco = txtDeco;
                    // As in h1, passing p.TxtColor by ref ties the color used by the children to
                    // the paragraph's stored field.
                    extractFromBodyParent(childnode, p.IsItalic, p.IsBold, txtDeco.Equals("underline"), txtDeco.Equals("line-through")
                        , ref p.TxtColor);
                  }
                  if (p.getDataSize() == 0)
                    SpineToc.cleanPara(p);
                }
                SpineToc.endPara();//단락 끝

                break;

              // Same flow as h1 with P_H3 and the RoStyleH3 font.
              case "h3":
                this.isStartTagAnchor = false;
                this.TagAnchorSrc = "";
                if (childnode.HasChildNodes)
                {
                  ParaElement p = SpineToc.startPara(RenderHTMLNodeType.P_H3); //단락 시작

                  fi = mParaMgr.getFontInfo("RoStyleH3");
                  if (fi == null)
                  {
                    fi = new FontInfo(RenderHTMLNodeType.P_H3);
                    mParaMgr.setFontInfo("RoStyleH3", fi);
                  }

                  this.isFirstTxtDataEleInPara = true;
                  this.ParentTagFontInfo = fi;

                  isAlignCenter = false;
                  isItalic = false; isBold = false;
                  txtDeco = ""; txtColor = "";

                  strClass = childnode.GetAttributeValue("class", "");
                  tagname = "";
                  if (strClass.Equals(""))
                  {
                    tagname = "h3";
                  }
                  else
                  {
                    tagname += ".";
                    tagname += strClass;
                  }

                  if (StyleParser.isContainsKey_CSS_Align(tagname))
                    isAlignCenter = StyleParser.getValue_CSS_Align(tagname);
                  else if (StyleParser.getAlign(tagname).Equals("center"))
                  {
                    isAlignCenter = true;
                    StyleParser.addData_CSS_Align(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Align(tagname, false);

                  if (StyleParser.isContainsKey_CSS_Color(tagname))
                    txtColor = StyleParser.getValue_CSS_Color(tagname);
                  else
                  {
                    txtColor = StyleParser.getColor(tagname);
                    if (!txtColor.Equals(""))
                      StyleParser.addData_CSS_Color(tagname, txtColor);
                    else
                      StyleParser.addData_CSS_Color(tagname, "");
                  }

                  if (StyleParser.isContainsKey_CSS_TextDeco(tagname))
                    txtDeco = StyleParser.getValue_CSS_TextDeco(tagname);
                  else
                  {
                    txtDeco = StyleParser.getTextDeco(tagname);
                    if (!txtDeco.Equals(""))
                      StyleParser.addData_CSS_TextDeco(tagname, txtDeco);
                    else
                      StyleParser.addData_CSS_TextDeco(tagname, "");
                  }

                  if (StyleParser.isContainsKey_CSS_Bold(tagname))
                    isBold = StyleParser.getValue_CSS_Bold(tagname);
                  else if (StyleParser.getBold(tagname) == true)
                  {
                    isBold = true;
                    StyleParser.addData_CSS_Bold(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Bold(tagname, false);

                  if (StyleParser.isContainsKey_CSS_Italic(tagname))
                    isItalic = StyleParser.getValue_CSS_Italic(tagname);
                  else if (StyleParser.getItalic(tagname) == true)
                  {
                    isItalic = true;
                    StyleParser.addData_CSS_Italic(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Italic(tagname, false);

                  this.isFirstTxtDataEleInPara = true;

                  if (childnode.HasChildNodes)
                  {
                    p.IsAlignCenter = isAlignCenter;
                    p.TxtColor = txtColor;
                    p.IsItalic = isItalic;
                    p.IsBold = isBold;
                    p.TxtDeco = txtDeco;
                    extractFromBodyParent(childnode, p.IsItalic, p.IsBold, txtDeco.Equals("underline"), txtDeco.Equals("line-through")
                        , ref p.TxtColor);
                  }
                  if (p.getDataSize() == 0)
                    SpineToc.cleanPara(p);
                }
                SpineToc.endPara();//단락 끝

                break;

              // Same flow as h1 with P_H4 and the RoStyleH4 font.
              case "h4":
                this.isStartTagAnchor = false;
                this.TagAnchorSrc = "";
                if (childnode.HasChildNodes)
                {
                  ParaElement p = SpineToc.startPara(RenderHTMLNodeType.P_H4); //단락 시작

                  fi = mParaMgr.getFontInfo("RoStyleH4");
                  if (fi == null)
                  {
                    fi = new FontInfo(RenderHTMLNodeType.P_H4);
                    mParaMgr.setFontInfo("RoStyleH4", fi);
                  }

                  this.isFirstTxtDataEleInPara = true;
                  this.ParentTagFontInfo = fi;

                  isAlignCenter = false;
                  isItalic = false; isBold = false;
                  txtDeco = ""; txtColor = "";

                  strClass = childnode.GetAttributeValue("class", "");
                  tagname = "";
                  if (strClass.Equals(""))
                  {
                    tagname = "h4";
                  }
                  else
                  {
                    tagname += ".";
                    tagname += strClass;
                  }

                  if (StyleParser.isContainsKey_CSS_Align(tagname))
                    isAlignCenter = StyleParser.getValue_CSS_Align(tagname);
                  else if (StyleParser.getAlign(tagname).Equals("center"))
                  {
                    isAlignCenter = true;
                    StyleParser.addData_CSS_Align(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Align(tagname, false);

                  if (StyleParser.isContainsKey_CSS_Color(tagname))
                    txtColor = StyleParser.getValue_CSS_Color(tagname);
                  else
                  {
                    txtColor = StyleParser.getColor(tagname);
                    if (!txtColor.Equals(""))
                      StyleParser.addData_CSS_Color(tagname, txtColor);
                    else
                      StyleParser.addData_CSS_Color(tagname, "");
                  }

                  if (StyleParser.isContainsKey_CSS_TextDeco(tagname))
                    txtDeco = StyleParser.getValue_CSS_TextDeco(tagname);
                  else
                  {
                    txtDeco = StyleParser.getTextDeco(tagname);
                    if (!txtDeco.Equals(""))
                      StyleParser.addData_CSS_TextDeco(tagname, txtDeco);
                    else
                      StyleParser.addData_CSS_TextDeco(tagname, "");
                  }

                  if (StyleParser.isContainsKey_CSS_Bold(tagname))
                    isBold = StyleParser.getValue_CSS_Bold(tagname);
                  else if (StyleParser.getBold(tagname) == true)
                  {
                    isBold = true;
                    StyleParser.addData_CSS_Bold(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Bold(tagname, false);

                  if (StyleParser.isContainsKey_CSS_Italic(tagname))
                    isItalic = StyleParser.getValue_CSS_Italic(tagname);
                  else if (StyleParser.getItalic(tagname) == true)
                  {
                    isItalic = true;
                    StyleParser.addData_CSS_Italic(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Italic(tagname, false);

                  this.isFirstTxtDataEleInPara = true;

                  if (childnode.HasChildNodes)
                  {
                    p.IsAlignCenter = isAlignCenter;
                    p.TxtColor = txtColor;
                    p.IsItalic = isItalic;
                    p.IsBold = isBold;
                    p.TxtDeco = txtDeco;
                    extractFromBodyParent(childnode, p.IsItalic, p.IsBold, txtDeco.Equals("underline"), txtDeco.Equals("line-through")
                        , ref p.TxtColor);
                  }
                  if (p.getDataSize() == 0)
                    SpineToc.cleanPara(p);
                }
                SpineToc.endPara();//단락 끝

                break;

              // Same flow as h1 with P_H5 and the RoStyleH5 font.
              case "h5":
                this.isStartTagAnchor = false;
                this.TagAnchorSrc = "";
                if (childnode.HasChildNodes)
                {
                  ParaElement p = SpineToc.startPara(RenderHTMLNodeType.P_H5); //단락 시작

                  fi = mParaMgr.getFontInfo("RoStyleH5");
                  if (fi == null)
                  {
                    fi = new FontInfo(RenderHTMLNodeType.P_H5);
                    mParaMgr.setFontInfo("RoStyleH5", fi);
                  }

                  this.isFirstTxtDataEleInPara = true;
                  this.ParentTagFontInfo = fi;

                  isAlignCenter = false;
                  isItalic = false; isBold = false;
                  txtDeco = ""; txtColor = "";

                  strClass = childnode.GetAttributeValue("class", "");
                  tagname = "";
                  if (strClass.Equals(""))
                  {
                    tagname = "h5";
                  }
                  else
                  {
                    tagname += ".";
                    tagname += strClass;
                  }

                  if (StyleParser.isContainsKey_CSS_Align(tagname))
                    isAlignCenter = StyleParser.getValue_CSS_Align(tagname);
                  else if (StyleParser.getAlign(tagname).Equals("center"))
                  {
                    isAlignCenter = true;
                    StyleParser.addData_CSS_Align(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Align(tagname, false);

                  if (StyleParser.isContainsKey_CSS_Color(tagname))
                    txtColor = StyleParser.getValue_CSS_Color(tagname);
                  else
                  {
                    txtColor = StyleParser.getColor(tagname);
                    if (!txtColor.Equals(""))
                      StyleParser.addData_CSS_Color(tagname, txtColor);
                    else
                      StyleParser.addData_CSS_Color(tagname, "");
                  }

                  if (StyleParser.isContainsKey_CSS_TextDeco(tagname))
                    txtDeco = StyleParser.getValue_CSS_TextDeco(tagname);
                  else
                  {
                    txtDeco = StyleParser.getTextDeco(tagname);
                    if (!txtDeco.Equals(""))
                      StyleParser.addData_CSS_TextDeco(tagname, txtDeco);
                    else
                      StyleParser.addData_CSS_TextDeco(tagname, "");
                  }

                  if (StyleParser.isContainsKey_CSS_Bold(tagname))
                    isBold = StyleParser.getValue_CSS_Bold(tagname);
                  else if (StyleParser.getBold(tagname) == true)
                  {
                    isBold = true;
                    StyleParser.addData_CSS_Bold(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Bold(tagname, false);

                  if (StyleParser.isContainsKey_CSS_Italic(tagname))
                    isItalic = StyleParser.getValue_CSS_Italic(tagname);
                  else if (StyleParser.getItalic(tagname) == true)
                  {
                    isItalic = true;
                    StyleParser.addData_CSS_Italic(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Italic(tagname, false);

                  this.isFirstTxtDataEleInPara = true;

                  if (childnode.HasChildNodes)
                  {
                    p.IsAlignCenter = isAlignCenter;
                    p.TxtColor = txtColor;
                    p.IsItalic = isItalic;
                    p.IsBold = isBold;
                    p.TxtDeco = txtDeco;
                    extractFromBodyParent(childnode, p.IsItalic, p.IsBold, txtDeco.Equals("underline"), txtDeco.Equals("line-through")
                        , ref p.TxtColor);
                  }
                  if (p.getDataSize() == 0)
                    SpineToc.cleanPara(p);
                }
                SpineToc.endPara();//단락 끝

                break;

              // Same flow as h1 with P_H6 and the RoStyleH6 font.
              case "h6":
                this.isStartTagAnchor = false;
                this.TagAnchorSrc = "";
                if (childnode.HasChildNodes)
                {
                  ParaElement p = SpineToc.startPara(RenderHTMLNodeType.P_H6); //단락 시작

                  fi = mParaMgr.getFontInfo("RoStyleH6");
                  if (fi == null)
                  {
                    fi = new FontInfo(RenderHTMLNodeType.P_H6);
                    mParaMgr.setFontInfo("RoStyleH6", fi);
                  }

                  this.isFirstTxtDataEleInPara = true;
                  this.ParentTagFontInfo = fi;

                  isAlignCenter = false;
                  isItalic = false; isBold = false;
                  txtDeco = ""; txtColor = "";

                  strClass = childnode.GetAttributeValue("class", "");
                  tagname = "";
                  if (strClass.Equals(""))
                  {
                    tagname = "h6";
                  }
                  else
                  {
                    tagname += ".";
                    tagname += strClass;
                  }

                  if (StyleParser.isContainsKey_CSS_Align(tagname))
                    isAlignCenter = StyleParser.getValue_CSS_Align(tagname);
                  else if (StyleParser.getAlign(tagname).Equals("center"))
                  {
                    isAlignCenter = true;
                    StyleParser.addData_CSS_Align(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Align(tagname, false);

                  if (StyleParser.isContainsKey_CSS_Color(tagname))
                    txtColor = StyleParser.getValue_CSS_Color(tagname);
                  else
                  {
                    txtColor = StyleParser.getColor(tagname);
                    if (!txtColor.Equals(""))
                      StyleParser.addData_CSS_Color(tagname, txtColor);
                    else
                      StyleParser.addData_CSS_Color(tagname, "");
                  }

                  if (StyleParser.isContainsKey_CSS_TextDeco(tagname))
                    txtDeco = StyleParser.getValue_CSS_TextDeco(tagname);
                  else
                  {
                    txtDeco = StyleParser.getTextDeco(tagname);
                    if (!txtDeco.Equals(""))
                      StyleParser.addData_CSS_TextDeco(tagname, txtDeco);
                    else
                      StyleParser.addData_CSS_TextDeco(tagname, "");
                  }

                  if (StyleParser.isContainsKey_CSS_Bold(tagname))
                    isBold = StyleParser.getValue_CSS_Bold(tagname);
                  else if (StyleParser.getBold(tagname) == true)
                  {
                    isBold = true;
                    StyleParser.addData_CSS_Bold(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Bold(tagname, false);

                  if (StyleParser.isContainsKey_CSS_Italic(tagname))
                    isItalic = StyleParser.getValue_CSS_Italic(tagname);
                  else if (StyleParser.getItalic(tagname) == true)
                  {
                    isItalic = true;
                    StyleParser.addData_CSS_Italic(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Italic(tagname, false);

                  this.isFirstTxtDataEleInPara = true;

                  if (childnode.HasChildNodes)
                  {
                    p.IsAlignCenter = isAlignCenter;
                    p.TxtColor = txtColor;
                    p.IsItalic = isItalic;
                    p.IsBold = isBold;
                    p.TxtDeco = txtDeco;
                    extractFromBodyParent(childnode, p.IsItalic, p.IsBold, txtDeco.Equals("underline"), txtDeco.Equals("line-through")
                        , ref p.TxtColor);
                  }
                  if (p.getDataSize() == 0)
                    SpineToc.cleanPara(p);
                }
                SpineToc.endPara();//단락 끝

                break;

              // A br never starts a new paragraph. It appends a D_NL to the selected paragraph,
              // opening a P_P first if none is selected. Trace: "<p><br/>text</p>" gives [Txt " ",
              // NL, Txt "text"]. "<p>a<br/> b</p>" gives [Txt "a", NL, Txt "b"], because text
              // after a D_NL has its leading space trimmed.
              case "br":
                ParaElement curSelP = SpineToc.getSelectedPara();
                if (curSelP == null)
                {
                  curSelP = SpineToc.startPara(RenderHTMLNodeType.P_P);
                  fi = mParaMgr.getFontInfo("RoStyleP");
                  if (fi == null)
                  {
                    fi = new FontInfo();
                    mParaMgr.setFontInfo("RoStyleP", fi);
                  }
                  this.ParentTagFontInfo = fi;
                }
                #region br은 앞 태그가 P인 경우는 p태그의 현재 위치를 물어서 줄바꿈을 시도해야 함
                // When the paragraph is still empty, a single-space text element is added so the
                // paragraph holds a text element ahead of the line break. It carries the anchor
                // target if one is active.
                if (curSelP.getDataSize() == 0)
                {
                  DataElement curTxtDataEle = SpineToc.createDataElement(RenderHTMLNodeType.D_Txt);
                  // This two-argument overload passes only family and size. The placeholder space
                  // gets none of the inherited italic, bold, decoration or color.
                  curTxtDataEle.setFontInfo(ParentTagFontInfo.FF, ParentTagFontInfo.FS);
                  if (isStartTagAnchor) //첫번째 text가 없어도 anchor정보는 br에게 전달함
                    curTxtDataEle.AnchorScr = TagAnchorSrc;
                  curTxtDataEle.TextData = " ";
                }
                #endregion
                //할일은 새로운 text를 가리키게 하고, nl data element를 하나 더 만들어서 붙여주면 됨.
                DataElement newLineDEle = SpineToc.createDataElement(RenderHTMLNodeType.D_NL);
                break;

              // A div does not start a paragraph. Its text joins the selected paragraph, or an
              // implicit P_P if none is open, and only its inline styling is passed to its
              // children.
              case "div":
                //div, span도 하위 태그를 순회하나 폰트 정보를 저장하고 있어야 함.
                if (childnode.HasChildNodes)
                {
                  // The shared locals are cleared so values left by an earlier sibling's case
                  // cannot leak into this div's lookups.
                  isFirstTxtDataEleInPara = true;
                  isItalic = false; isBold = false;
                  txtColor = ""; txtDeco = "";

                  strClass = childnode.GetAttributeValue("class", "");
                  tagname = "";
                  if (strClass.Equals(""))
                  {
                    tagname = "div";
                  }
                  else
                  {
                    tagname += ".";
                    tagname += strClass;
                  }

                  if (StyleParser.isContainsKey_CSS_Align(tagname))
                    StyleParser.getValue_CSS_Align(tagname);
                  else if (StyleParser.getAlign(tagname).Equals("center"))
                  {
                    StyleParser.addData_CSS_Align(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Align(tagname, false);

                  if (StyleParser.isContainsKey_CSS_Color(tagname))
                    txtColor = StyleParser.getValue_CSS_Color(tagname);
                  else
                  {
                    txtColor = StyleParser.getColor(tagname);
                    if (!txtColor.Equals(""))
                      StyleParser.addData_CSS_Color(tagname, txtColor);
                    else
                      StyleParser.addData_CSS_Color(tagname, "");
                  }

                  if (StyleParser.isContainsKey_CSS_TextDeco(tagname))
                    txtDeco = StyleParser.getValue_CSS_TextDeco(tagname);
                  else
                  {
                    txtDeco = StyleParser.getTextDeco(tagname);
                    if (!txtDeco.Equals(""))
                      StyleParser.addData_CSS_TextDeco(tagname, txtDeco);
                    else
                      StyleParser.addData_CSS_TextDeco(tagname, "");
                  }

                  if (StyleParser.isContainsKey_CSS_Bold(tagname))
                    isBold = StyleParser.getValue_CSS_Bold(tagname);
                  else if (StyleParser.getBold(tagname) == true)
                  {
                    isBold = true;
                    StyleParser.addData_CSS_Bold(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Bold(tagname, false);

                  if (StyleParser.isContainsKey_CSS_Italic(tagname))
                    isItalic = StyleParser.getValue_CSS_Italic(tagname);
                  else if (StyleParser.getItalic(tagname) == true)
                  {
                    isItalic = true;
                    StyleParser.addData_CSS_Italic(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Italic(tagname, false);

                  // Inheritance: a non-empty own color replaces the parent's. Underline and
                  // strike-through can only be added, never removed, and italic and bold are OR-ed
                  // below. Example: under an underlined parent, a span whose class resolves to
                  // "line-through" gives its children both lines.
                  String childTxtColor = txtColor.Equals("") ? strParentTxtColor : txtColor;  //값이 존재하면 다시 사용함
                  Boolean isPUnderLine = txtDeco.Equals("underline") ? true : isParentUnderLine;  //값이 존재하면 다시 사용함
                  Boolean isPStrikeLine = txtDeco.Equals("line-through") ? true : isParentStrikeLine;  //값이 존재하면 다시 사용함

                  // The combined flags go only to this element's children; the caller's own
                  // arguments are unchanged for later siblings.
                  extractFromBodyParent(childnode, isParentItalic || isItalic, isParentBold || isBold,
                      isPUnderLine, isPStrikeLine, ref childTxtColor);
                }
                break;

              // Same handling as div, using "span" as the key for a classless span; the two share
              // ".class" keys when they carry the same class.
              case "span":
                //div, span도 하위 태그를 순회하나 폰트 정보를 저장하고 있어야 함.
                if (childnode.HasChildNodes)
                {
                  isFirstTxtDataEleInPara = true;
                  isItalic = false; isBold = false;
                  txtColor = ""; txtDeco = "";

                  strClass = childnode.GetAttributeValue("class", "");
                  tagname = "";
                  if (strClass.Equals(""))
                  {
                    tagname = "span";
                  }
                  else
                  {
                    tagname += ".";
                    tagname += strClass;
                  }

                  if (StyleParser.isContainsKey_CSS_Align(tagname))
                    StyleParser.getValue_CSS_Align(tagname);
                  else if (StyleParser.getAlign(tagname).Equals("center"))
                  {
                    StyleParser.addData_CSS_Align(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Align(tagname, false);

                  if (StyleParser.isContainsKey_CSS_Color(tagname))
                    txtColor = StyleParser.getValue_CSS_Color(tagname);
                  else
                  {
                    txtColor = StyleParser.getColor(tagname);
                    if (!txtColor.Equals(""))
                      StyleParser.addData_CSS_Color(tagname, txtColor);
                    else
                      StyleParser.addData_CSS_Color(tagname, "");
                  }

                  if (StyleParser.isContainsKey_CSS_TextDeco(tagname))
                    txtDeco = StyleParser.getValue_CSS_TextDeco(tagname);
                  else
                  {
                    txtDeco = StyleParser.getTextDeco(tagname);
                    if (!txtDeco.Equals(""))
                      StyleParser.addData_CSS_TextDeco(tagname, txtDeco);
                    else
                      StyleParser.addData_CSS_TextDeco(tagname, "");
                  }

                  if (StyleParser.isContainsKey_CSS_Bold(tagname))
                    isBold = StyleParser.getValue_CSS_Bold(tagname);
                  else if (StyleParser.getBold(tagname) == true)
                  {
                    isBold = true;
                    StyleParser.addData_CSS_Bold(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Bold(tagname, false);

                  if (StyleParser.isContainsKey_CSS_Italic(tagname))
                    isItalic = StyleParser.getValue_CSS_Italic(tagname);
                  else if (StyleParser.getItalic(tagname) == true)
                  {
                    isItalic = true;
                    StyleParser.addData_CSS_Italic(tagname, true);
                  }
                  else
                    StyleParser.addData_CSS_Italic(tagname, false);

                  // A span with no color of its own keeps the inherited one, so an outer div's
                  // color reaches text nested inside inner spans.
                  String childTxtColor = txtColor.Equals("") ? strParentTxtColor : txtColor;  //값이 존재하면 다시 사용함
                  Boolean isPUnderLine = txtDeco.Equals("underline") ? true : isParentUnderLine;  //값이 존재하면 다시 사용함
                  Boolean isPStrikeLine = txtDeco.Equals("line-through") ? true : isParentStrikeLine;  //값이 존재하면 다시 사용함

                  extractFromBodyParent(childnode, isParentItalic || isItalic, isParentBold || isBold,
                      isPUnderLine, isPStrikeLine, ref childTxtColor);
                }
                break;

              // A paragraph is opened even for an anchor with no children, so an empty a can leave
              // an open, empty P_P.
              case "a":
                if (SpineToc.getSelectedPara() == null)
                {
                  SpineToc.startPara(RenderHTMLNodeType.P_P);
                  fi = mParaMgr.getFontInfo("RoStyleP");
                  if (fi == null)
                  {
                    fi = new FontInfo();
                    mParaMgr.setFontInfo("RoStyleP", fi);
                  }
                  this.ParentTagFontInfo = fi;
                }
                // Unlike div and span, an a adds no styling. Its text gets the inherited flags and
                // color unchanged, plus the href.
                this.isFirstTxtDataEleInPara = false; //anchor가 붙어있으면 text폰트 정보를 읽지 않음, 해더도 그럼.
                this.isStartTagAnchor = true;
                // The target is taken from the "href" attribute, and an empty string is used when
                // it is absent.
                this.TagAnchorSrc = childnode.GetAttributeValue("href", "");
                if (childnode.HasChildNodes)
                {
                  // The anchor is registered only when it has content. A missing href registers an
                  // empty string, and the returned position is kept only in TagAnchorPos.
                  this.TagAnchorPos = HtmlResourceManager.getInstance().addAnchor(TagAnchorSrc);

                  extractFromBodyParent(childnode, isParentItalic, isParentBold, isParentUnderLine, isParentStrikeLine
                      , ref strParentTxtColor);
                }
                // The anchor state is one pair of fields, not a stack. After leaving this a, any
                // enclosing anchor is no longer tagged either, and a p or heading inside the
                // anchor ends the tagging early.
                this.isStartTagAnchor = false;
                this.TagAnchorSrc = "";

                break;

              // The paragraph is ensured before the file check. An img whose file is missing still
              // opens a P_P but adds no element.
              case "img":
                if (SpineToc.getSelectedPara() == null)
                {
                  SpineToc.startPara(RenderHTMLNodeType.P_P);
                  fi = mParaMgr.getFontInfo("RoStyleP");
                  if (fi == null)
                  {
                    fi = new FontInfo();
                    mParaMgr.setFontInfo("RoStyleP", fi);
                  }
                  this.ParentTagFontInfo = fi;
                }

                DataElement curDataEle = null;
                // A missing src yields an empty string, which is resolved against the content file
                // like any other relative path.
                string imgFilePath = childnode.GetAttributeValue("src", "");
                string imgAbsoluteFilePath = Utility.getAbsoluteFilePath(ContentFileLocation, imgFilePath);

                if (new FileInfo(imgAbsoluteFilePath).Exists == false)
                  break;

                // The D_Img element is created before the image is read. If reading fails, the
                // element stays in the paragraph without setImageInfo having been called.
                curDataEle = SpineToc.createDataElement(RenderHTMLNodeType.D_Img);
                try
                {
                  // The cache is keyed by the src text as written, while the file is read from the
                  // resolved absolute path. A repeated src reuses the cached bitmap's width and
                  // height without reading the file again.
                  Image imgBitmap = ImgMgr.hasImg(imgFilePath);
                  if (imgBitmap == null)
                  {
                    // Backslashes in the resolved path are converted to the platform separator
                    // before loading, so paths built with backslashes also load where the
                    // separator is '/'.
                    imgBitmap = Image.FromFile(imgAbsoluteFilePath.Replace('\\', Path.DirectorySeparatorChar));
                    ImgMgr.addImage(imgFilePath, imgBitmap);
                    curDataEle.setImageInfo(imgAbsoluteFilePath, imgFilePath, imgBitmap.Width, imgBitmap.Height);
                  }
                  else
                  {
                    curDataEle.setImageInfo(imgAbsoluteFilePath, imgFilePath, imgBitmap.Width, imgBitmap.Height);
                  }
                }
                catch (Exception)
                {
                }

                this.isFirstTxtDataEleInPara = false;

                // An image inside an anchor carries the href, like text in the same anchor.
                if (isStartTagAnchor)
                {
                  curDataEle.AnchorScr = this.TagAnchorSrc;
                }
                break;

              // Tags without a case, such as em, strong, li, section or table, add no styling and
              // no paragraph of their own. Their children are walked with the inherited flags and
              // color unchanged.
              default:
                if (childnode.HasChildNodes)
                {
                  extractFromBodyParent(childnode, isParentItalic, isParentBold, isParentUnderLine, isParentStrikeLine
                      , ref strParentTxtColor);
                }
                break;
            }

            break;
        }
      }

    }
  }
}
