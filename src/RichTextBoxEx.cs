using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SKUTool
{
    /// <summary>
    /// A RichTextBox that prints itself a page at a time. The range is laid out on the Graphics
    /// that the print event hands in, because the Windows message that formats a range for a
    /// printer does not exist under Mono; the text is drawn in the control's font.
    /// </summary>
    public class RichTextBoxEx : System.Windows.Forms.RichTextBox
    {
        /// <summary>
        /// Made on the first page of a job and kept for the pages after it, until FormatRangeDone.
        /// </summary>
        private StringFormat m_StringFormat;

        /// <summary>
        /// Lays out the text from charFrom up to charTo within the page's margins, draws it unless
        /// measureOnly, and returns the index of the first character that did not fit.
        /// </summary>
        public Int32 FormatRange(Boolean measureOnly, PrintPageEventArgs e, Int32 charFrom, Int32 charTo)
        {
            if (m_StringFormat == null)
            {
                // LineLimit leaves a line that would be cut at the bottom margin for the next page.
                // NoClip, because on a printer under Mono the clip does not follow the scale that
                // Common sets for text; the text still keeps within the margins by LineLimit and
                // the width it is laid out in.
                m_StringFormat = new StringFormat(StringFormatFlags.LineLimit | StringFormatFlags.NoClip);
            }
            String String = this.Text.Substring(charFrom, charTo - charFrom);
            RectangleF RectangleF = e.MarginBounds;
            Int32 CharsFitted;
            Int32 LinesFilled;
            e.Graphics.MeasureString(String, this.Font, RectangleF.Size, m_StringFormat,
                                     out CharsFitted, out LinesFilled);
            if (!measureOnly)
            {
                e.Graphics.DrawString(String.Substring(0, CharsFitted), this.Font, Brushes.Black,
                                      RectangleF, m_StringFormat);
            }
            // The layout does not count the blanks and line breaks where a page ends, nor those
            // and the NUL (HelpDialog reads the help text into a buffer one longer than the file)
            // at the end of the text; they print nothing, so they are passed over rather than
            // left for a page of their own.
            while (CharsFitted < String.Length &&
                   (Char.IsWhiteSpace(String[CharsFitted]) || Char.IsControl(String[CharsFitted])))
            {
                CharsFitted++;
            }
            return charFrom + CharsFitted;
        }

        /// <summary>
        /// Called once after the last page of a job.
        /// </summary>
        public void FormatRangeDone()
        {
            if (m_StringFormat != null)
            {
                m_StringFormat.Dispose();
                m_StringFormat = null;
            }
        }
    }
}
