/*
 * Turns a TextBox into a field with a grey placeholder prompt that clears on focus and comes back
 * when the box is left empty. The handlers share the captured IsHint flag and also use the colour
 * as a marker: black means real input, grey means the prompt is showing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BriviVik.Login
{
    public static class TextHintAdapter
    {
        public static void Init(this TextBox textBox, string prompt)
        {
            bool IsHint = true;
            // The prompt is set before any handler is attached, so TextChanged does not fire here
            // and the text stays grey.
            textBox.Text = prompt;
            textBox.ForeColor = Color.Gray;
            textBox.GotFocus += (source, ex) =>
            {
                // Text already turned black by TextChanged, for example text set by code while the
                // prompt showed, is kept on focus and not cleared.
                if (((TextBox)source).ForeColor == Color.Black) return;
                if (IsHint)
                {
                    IsHint = false;
                    textBox.Text = "";
                    textBox.ForeColor = Color.Black;
                }
            };
            textBox.LostFocus += (source, ex) =>
            {
                var txt = (TextBox)source;
                if (txt.Text.Length == 0)
                {
                    IsHint = true;
                    txt.Text = prompt;
                    // Colour is set after Text because assigning the prompt fires TextChanged,
                    // which turns it black; this line turns it grey again.
                    txt.ForeColor = Color.Gray;
                }
                else
                {
                    if (!IsHint && string.IsNullOrEmpty(textBox.Text))
                    {
                        IsHint = true;
                        textBox.Text = prompt;
                        textBox.ForeColor = Color.Gray;
                    }
                }
            };
            textBox.TextChanged += (source, ex) =>
            {
                if (((TextBox)source).Text.Length > 0)
                {
                    textBox.ForeColor = Color.Black;
                }
            };
        }
    }
}
