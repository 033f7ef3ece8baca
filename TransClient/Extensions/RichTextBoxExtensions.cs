/*
 * Appends colored or bold text to a RichTextBox and makes one look inactive. Each append first
 * places an empty selection at the end of the text and sets the style there. It then appends and
 * resets the color, so text added later is not colored too.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TransClient.Extensions
{
    public static class RichTextBoxExtensions
    {
        public static void AppendText(this RichTextBox box, string text, Color color)
        {
            SetSelectionColor(box, color);

            box.AppendText(text);
            box.SelectionColor = box.ForeColor;
        }

        public static void AppendTextStrong(this RichTextBox box, string text, Color color)
        {
            SetSelectionColor(box, color);

            var baseFont = box.Font;

            // Fixed at 12 point bold generic sans-serif, whatever the box's own font size is.
            box.SelectionFont = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);

            box.AppendText(text);
            box.SelectionColor = box.ForeColor;

            // Restores the base font for the text appended after the bold text.
            box.SelectionFont = baseFont;
        }

        /// <summary>
        /// An empty selection at the end makes the new color apply to the text appended next rather
        /// than to existing text.
        /// </summary>
        private static void SetSelectionColor(RichTextBox box, Color color)
        {
            box.SelectionStart = box.TextLength;
            box.SelectionLength = 0;

            box.SelectionColor = color;
        }

        public static void Disable(this RichTextBox box, Control focusTarget)
        {
            box.TabStop = false;
            box.BackColor = Color.White;
            box.Cursor = Cursors.Arrow;
            // Entering the box sends focus on to focusTarget. Each call adds another Enter
            // handler.
            box.Enter += (sender, args) => { focusTarget.Focus(); };
        }
    }
}
