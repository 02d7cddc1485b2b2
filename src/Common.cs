using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SKUTool
{
    /// <summary>
    /// Application-wide printing objects, shared by the report and the help window.
    /// </summary>
    public class Common
    {
        public static PrintDocument g_PrintDocument = new PrintDocument();
        public static PrintDialog g_PrintDialog = new PrintDialog();

        static Common()
        {
            // The dialog writes the chosen printer into this document, so both print jobs print
            // to the printer chosen last.
            g_PrintDialog.Document = g_PrintDocument;
            // Attached before any job's handler, so it runs first on every page.
            g_PrintDocument.PrintPage += new PrintPageEventHandler(OnPrintPage);
        }

        /// <summary>
        /// A printer's Graphics under Mono draws text in points where it places everything else in
        /// hundredths of an inch, so printed text would come out 100/72 times too large and too far
        /// out, off the page at the right and bottom. Both jobs draw only text, so scaling the page
        /// by 72/100 puts it where it is laid out. A preview draws on a bitmap without that fault.
        /// </summary>
        private static void OnPrintPage(Object sender, PrintPageEventArgs e)
        {
            if (Type.GetType("Mono.Runtime") != null && !((PrintDocument)sender).PrintController.IsPreview)
            {
                e.Graphics.ScaleTransform(0.72f, 0.72f);
            }
        }
    }
}
