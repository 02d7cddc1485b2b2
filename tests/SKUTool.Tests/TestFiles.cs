using System;
using System.Drawing.Printing;
using System.IO;
using Xunit;

// The print document is shared application-wide, so tests that print must not run together.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SKUTool.Tests
{
    /// <summary>
    /// Made-up configuration headers in a folder of their own, and preview printing on the
    /// shared print document.
    /// </summary>
    static class TestFiles
    {
        public static String WriteHeader(String Text, String PppMapText = null)
        {
            String Directory = Path.Combine(Path.GetTempPath(), "skutool-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(Directory);
            if (PppMapText != null)
            {
                File.WriteAllText(Path.Combine(Directory, "ppp.map"), PppMapText);
            }
            String CeConfigFilePath = Path.Combine(Directory, "cebase.h");
            File.WriteAllText(CeConfigFilePath, Text);
            return CeConfigFilePath;
        }

        /// <summary>
        /// Runs Print on the shared document with pages of the given height (hundredths of an
        /// inch, one inch of margin all round) rendered to preview pages only, and counts them.
        /// </summary>
        public static Int32 PreviewPages(Int32 PageHeight, Action Print)
        {
            PrintDocument PrintDocument = Common.g_PrintDocument;
            PreviewPrintController PreviewPrintController = new PreviewPrintController();
            PrintDocument.PrintController = PreviewPrintController;
            PrintDocument.DefaultPageSettings.PaperSize = new PaperSize("Test", 850, PageHeight);
            PrintDocument.DefaultPageSettings.Margins = new Margins(100, 100, 100, 100);
            Print();
            return PreviewPrintController.GetPreviewPageInfo().Length;
        }
    }
}
