using System.Collections.Generic;
using System.Drawing;

namespace BriviVik.UI
{
    /// <summary>
    /// Wraps a text to a fixed width and draws it line by line. init measures and breaks the
    /// text and returns its height; draw paints it at a given origin, optionally with one range
    /// of characters in another brush (the search word in a search result).
    /// </summary>
    public class TextRenderHelper
    {
        private string mText = "";
        private int mCharHeight;
        /// <summary>
        /// Per character: x offset within its line and line number.
        /// </summary>
        private float[] mCharX = new float[0];
        private int[] mCharLine = new int[0];
        private int mLineCount = 1;

        /// <summary>
        /// Line ends are reduced to "\n" in the caller's string. A space counts as half a
        /// Hangul character (halfCharW); other characters are measured. Returns the line count
        /// times charH.
        /// </summary>
        public int init(Graphics g, Font font, ref string text, int width, int halfCharW, int charH)
        {
            if (text == null)
            {
                text = "";
            }
            text = text.Replace("\r\n", "\n").Replace('\r', '\n').Replace('\t', ' ');

            mText = text;
            mCharHeight = charH;
            mCharX = new float[text.Length];
            mCharLine = new int[text.Length];

            Dictionary<char, float> widths = new Dictionary<char, float>();
            float x = 0;
            int line = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (ch == '\n')
                {
                    mCharX[i] = x;
                    mCharLine[i] = line;
                    line++;
                    x = 0;
                    continue;
                }

                float w;
                if (widths.TryGetValue(ch, out w) == false)
                {
                    w = (ch == ' ') ? halfCharW : g.MeasureString(ch.ToString(), font, 100, StringFormat.GenericTypographic).Width;
                    widths[ch] = w;
                }

                // A character that would pass the width starts the next line, unless it is the
                // first one on its line.
                if (x > 0 && x + w > width)
                {
                    line++;
                    x = 0;
                }
                mCharX[i] = x;
                mCharLine[i] = line;
                x += w;
            }
            mLineCount = line + 1;

            return mLineCount * mCharHeight;
        }

        public void draw(Graphics g, Font font, int x, int y, ref string text)
        {
            draw(g, font, x, y, ref text, Brushes.Black, -1, -1, Brushes.Black);
        }

        /// <summary>
        /// Characters from posS up to (not including) posE are drawn with brWord.
        /// </summary>
        public void draw(Graphics g, Font font, int x, int y, ref string text, Brush brText, int posS, int posE, Brush brWord)
        {
            int i = 0;
            while (i < mText.Length)
            {
                if (mText[i] == '\n' || mText[i] == ' ')
                {
                    i++;
                    continue;
                }

                // A run ends at a blank, a line break, a new line or a change of brush, so every
                // run starts at the x that init measured.
                bool inWord = (i >= posS && i < posE);
                int j = i + 1;
                while (j < mText.Length && mText[j] != '\n' && mText[j] != ' ' && mCharLine[j] == mCharLine[i] && (j >= posS && j < posE) == inWord)
                {
                    j++;
                }

                g.DrawString(mText.Substring(i, j - i), font, inWord ? brWord : brText,
                             x + mCharX[i], y + mCharLine[i] * mCharHeight, StringFormat.GenericTypographic);
                i = j;
            }
        }
    }
}
