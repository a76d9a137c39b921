/*
 * Scans an HTML string by character position, skipping whitespace and '<' characters and stepping
 * over runs of name characters up to a delimiter. nCurPos and nEndPos are shared fields that parse
 * resets and its two helpers advance, so the helpers only make sense while parse is running on the
 * same string.
 */
using System;

/*

Easy way for Html Parsing

*/
namespace BriviVik.HtmlParser
{
    /// <summary>
    /// Easy Way for HtmlParsing
    /// </summary>
    public class EzHtmlDom
    {

        #region Attributes
        private int nCurPos;
        private int nEndPos;

        #endregion

        #region Methods
        /// <summary>
        /// Html 문자열 입력 
        /// </summary>
        /// <param name="strHtmlTag"></param>
        public void parse(ref String strHtmlTag)
        {

            // 초기화
            this.nCurPos = 0;
            // The scan bound is fixed at the string's length here; every loop in this class stops
            // when nCurPos reaches it.
            this.nEndPos = strHtmlTag.Length;

                     

            // parse 시작
            while(this.nCurPos < this.nEndPos)
            {

                // word 공백 파트 skip : 2016.8.2 
                skipWhiteSpace(ref strHtmlTag);

                // Skipping whitespace can reach the end of the string, so the loop must stop
                // before indexing a character there.
                if (this.nCurPos >= this.nEndPos)
                {
                    break;
                }


                char chTag = strHtmlTag[this.nCurPos];

                // tag 시작
                if (chTag == '<')
                {
                    // A '<' is stepped over without further handling, and the next pass starts at
                    // the character after it.
                    this.nCurPos++;
                    continue;
                }


                // tag 단어를 찾아수집
                while(skipNodeName(ref strHtmlTag))
                {
                    // found the tagname
                    this.nCurPos++;
                    
                }



              


                
            }


        }

        /// <summary>
        /// whitespace skip
        /// </summary>
        public void skipWhiteSpace(ref string strHtmlTag)
        {
            while(this.nCurPos < this.nEndPos)
            {
                char ch = strHtmlTag[this.nCurPos];
                // Whitespace here is space, backspace, tab, newline and carriage return. The
                // method stops on the first other character and leaves nCurPos pointing at it.
                if (ch == ' ' || ch == '\b' || ch == '\t' || ch =='\n' || ch =='\r' || ch == ' ')
                {
                    this.nCurPos++;
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// tag node name skip
        /// </summary>
        public Boolean skipNodeName(ref string strHtmlTag)
        {

            while(this.nCurPos < this.nEndPos)
            {
                
                char ch = strHtmlTag[this.nCurPos];
                
                

                // Any of these delimiters ends a name and returns true with nCurPos still on the
                // delimiter. The caller in parse steps past it and calls again, so that inner loop
                // continues until the end of the string.
                switch(ch)
                {
                    case ' ' :
                    case '\b' :
                    case '\t' :
                    case '\n' :
                    case '\r' :
                    case '/'  :
                    case '>'  :
                        {
                            return true;
                        }
                    
                    
                }

                if (ch == ' ')
                {
                    return true;
                }
                
              
                this.nCurPos++;

            }

            // Reached only when the string ended inside a name, so false tells the caller there is
            // no delimiter left.
            return false;
           
        }




        #endregion
    }

}
