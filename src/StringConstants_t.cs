/*
 * Fixed texts for the tiers, the report, the status bar, message boxes, menus, dialogs and the
 * About box, plus two methods that pick the report's license wording from a tier. Constants are
 * compiled into each use, and the tests compare report lines with several of these texts, so edits
 * show up there.
 */
using System;

namespace SKUTool
{
    /// <summary>
    /// Every piece of text that the program shows, writes or prints.
    /// </summary>
    public class StringConstants_t
    {
        // License tiers
        public const String Core = "Core";
        /// <summary>
        /// Tier texts as they open the feature lines, e.g. "Professional - Help" and "Professional
        /// Plus - Microsoft Excel Viewer" in the tests.
        /// </summary>
        public const String Pro = "Professional";
        public const String ProPlus = "Professional Plus";

        // Report
        public const String Heading0 = "SKU Tool";
        /// <summary>
        /// The tests expect the report's first line to read "SKU Tool Run-Time License Report".
        /// </summary>
        public const String Heading1 = "Run-Time License Report";
        /// <summary>
        /// In the report this label is followed by a space and the header's path, as the tests
        /// check.
        /// </summary>
        public const String PlatformProject = "Platform project:";
        public const String RequiredLicense = "Required license:";

        /// <summary>
        /// The tier text that follows RequiredLicense.
        /// </summary>
        public static String LongResult0(Sku_t Sku)
        {
            // Unknown stands for no header analysed; every other tier gives its text plus a
            // suffix, so Pro yields "Professional run-time license".
            if (Sku.Id == Sku_t.Id_t.Unknown)
            {
                return "Unknown (no configuration header has been analysed)";
            }
            return Sku.String + " run-time license";
        }

        /// <summary>
        /// The summary lines for a tier; each string is one line of the report.
        /// </summary>
        public static String[] LongResult1(Sku_t Sku)
        {
            // Core, Pro and ProPlus each get two lines; Unknown, or any tier without a case, falls
            // to the one-line prompt. The tests look for each returned line in the saved report.
            switch (Sku.Id)
            {
                case Sku_t.Id_t.Core:
                    return new String[] { "The image holds no optional feature of a higher tier.",
                                          "A Core run-time license covers it." };
                case Sku_t.Id_t.Pro:
                    return new String[] { "The image holds optional features of the Professional tier, listed below.",
                                          "Each device that runs it needs a Professional run-time license." };
                case Sku_t.Id_t.ProPlus:
                    return new String[] { "The image holds optional features of the Professional Plus tier, listed below.",
                                          "Each device that runs it needs a Professional Plus run-time license." };
                default:
                    return new String[] { "Open a configuration header to find the license that its image needs." };
            }
        }

        // Status bar
        public const String ProcessingStatus = "Processing...";
        public const String DoneProcessingStatus = "Done";
        public const String InvalidCeConfigStatus = "Invalid configuration header";

        // Message boxes
        public const String InvalidCeConfigCaption = "Invalid Configuration Header";
        public const String InvalidCeConfigMessage = "The file holds no #define line, so it is not a configuration header.";
        /// <summary>
        /// The tests show ReadDefines throwing FileNotFoundException for a missing file and
        /// DirectoryNotFoundException for a missing folder, the two cases these captions name.
        /// </summary>
        public const String FileNotFoundCaption = "File Not Found";
        public const String DirectoryNotFoundCaption = "Folder Not Found";
        public const String AccessErrorCaption = "Access Error";

        // Main window
        public const String dlgMain = "SKU Tool";
        /// <summary>
        /// An ampersand marks the next letter as the access key, so "&amp;File" shows File with F
        /// underlined and opens on Alt+F.
        /// </summary>
        public const String mnuFile = "&File";
        public const String mnuFileOpen = "&Open...";
        public const String mnuFileSaveResults = "&Save Results...";
        public const String mnuFilePrint = "&Print...";
        public const String mnuFilePrintPreview = "Print Pre&view";
        public const String mnuFileExit = "E&xit";
        public const String mnuHelp = "&Help";
        public const String mnuHelpHelp = "&Help...";
        public const String mnuHelpAbout = "&About...";
        public const String dlgOpenTitle = "Open Configuration Header";
        /// <summary>
        /// Filters are label and pattern pairs parted by '|', so the dialog offers *.h first, which
        /// is its default, and all files second.
        /// </summary>
        public const String dlgOpenFilter = "Configuration headers (*.h)|*.h|All files (*.*)|*.*";
        public const String dlgSaveTitle = "Save Results";
        public const String dlgSaveFilter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";

        // Help and About dialogs
        public const String dlgHelp = "SKU Tool Help";
        public const String txtHelp = "SKU Tool Help";
        public const String btnOK = "OK";
        public const String btnPrint = "Print...";
        public const String dlgHelpAbout = "About SKU Tool";
        public const String lblHelpAboutTitle = "SKU Tool";
        public const String lblVersion = "Version 1.0";
        public const String lblCopyright = "Copyright (C) 2026 the SKU Tool developers";
    }
}
