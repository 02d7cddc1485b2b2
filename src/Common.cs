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
        }
    }
}
