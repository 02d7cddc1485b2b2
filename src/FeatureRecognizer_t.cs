/*
 * Finds which optional platform components a project uses by checking the defines read from its
 * ce.config file, and for one component by scanning a ppp.map file in the same directory. It then
 * reports the result as a text file, a printout or a print preview. FindFeatures must run first:
 * it stores the config path and rebuilds the feature list that every report method reads. Each
 * detector is a static check that appends one feature id when its condition holds, and
 * ChangeUnknownToCoreSku is applied after all of them have run. The text file and the printed
 * pages share the same sections: heading, project path, required license, long summary, then one
 * "SKU - feature" line per entry. Printing can span several pages because OnPrintPage records its
 * place in m_NextFeatureToPrint.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Text.RegularExpressions;

namespace SKUTool
{
    /// <summary>
    /// Holds the results of one scan plus the state needed to page them out. One instance can be
    /// reused across scans, prints and previews, and each FindFeatures call starts its list over.
    /// </summary>
    public class FeatureRecognizer_t
    {
        // Instance data
        private Feature_t.List_t m_FeatureList; // Used to store the features that we find
        /// <summary>
        /// Config path given to the most recent FindFeatures call. It is echoed in the report
        /// headers, and its directory is where ppp.map is looked up. Before any scan it is null,
        /// and string concatenation then turns the project line into just the label and a space.
        /// </summary>
        private String           m_CeConfigFilePath;
        /// <summary>
        /// Index into m_FeatureList of the next feature to print, kept across pages of one print
        /// job. Zero marks the first page, which also gets the header sections. Print and
        /// PrintPreview reset it before each job.
        /// </summary>
        private Int32            m_NextFeatureToPrint;

        /// <summary>
        /// Starts with an empty list so that FeatureList and the report methods work before any
        /// scan; such a report has no feature lines.
        /// </summary>
        public FeatureRecognizer_t()
        {
            m_FeatureList = new Feature_t.List_t();
        }

        /// <summary>
        /// Returns the current list object. FindFeatures replaces it with a new one, so a reference
        /// taken before a scan keeps the old results.
        /// </summary>
        public Feature_t.List_t FeatureList
        {
            get
            {
                return m_FeatureList;
            }
        }

        #region Helper functions
        /// <summary>
        /// Joins the directory and name with Path.Combine and asks FileInfo whether a file exists
        /// there. FileInfo.Exists is false both for a missing path and for a directory of that
        /// name.
        /// </summary>
        private static Boolean FileExists(String ReleaseDirectory, String Name)
        {
            // Calculate the full path name
            String FullPath = Path.Combine(ReleaseDirectory, Name);

            // Wrap the path in a FileInfo object
            FileInfo FileInfoObj = new FileInfo(FullPath);

            // Return the true if the file exists
            return FileInfoObj.Exists;
        }
        #endregion

        /// <summary>
        /// Each detector below follows the same pattern: it asks the parsed defines whether one or
        /// more names are present and, when the condition holds, appends one feature id to the list
        /// passed in. They are static and touch no instance state, so only FindFeatures decides the
        /// order in which they run.
        /// </summary>
        private static void MicrosoftPDFViewer(CeConfigDefines_t CeConfigDefines,
                                               Feature_t.List_t  FeatureList)
        {
            // Look for VIEWERS_MODULES_PDFVIEWER
            if (CeConfigDefines.IsPresent("VIEWERS_MODULES_PDFVIEWER"))
            {
                FeatureList.Add(Feature_t.Id_t.MicrosoftPDFViewer);
            }
        }

        private static void MicrosoftExcelViewer(CeConfigDefines_t CeConfigDefines,
                                                 Feature_t.List_t  FeatureList)
        {
            // Look for VIEWERS_MODULES_XLS
            if (CeConfigDefines.IsPresent("VIEWERS_MODULES_XLS"))
            {
                FeatureList.Add(Feature_t.Id_t.MicrosoftExcelViewer);
            }
        }

        private static void MicrosoftImageViewer(CeConfigDefines_t CeConfigDefines,
                                                 Feature_t.List_t  FeatureList)
        {
            // Look for VIEWERS_MODULES_IMAGEVIEWER
            if (CeConfigDefines.IsPresent("VIEWERS_MODULES_IMAGEVIEWER"))
            {
                FeatureList.Add(Feature_t.Id_t.MicrosoftImageViewer);
            }
        }

        private static void MicrosoftPowerPointViewer(CeConfigDefines_t CeConfigDefines,
                                                      Feature_t.List_t  FeatureList)
        {
            // Look for VIEWERS_MODULES_PP97VIEWER
            if (CeConfigDefines.IsPresent("VIEWERS_MODULES_PP97VIEWER"))
            {
                FeatureList.Add(Feature_t.Id_t.MicrosoftPowerPointViewer);
            }
        }

        private static void MicrosoftWordViewer(CeConfigDefines_t CeConfigDefines,
                                                Feature_t.List_t  FeatureList)
        {
            // Look for VIEWERS_MODULES_W97READER
            if (CeConfigDefines.IsPresent("VIEWERS_MODULES_W97READER"))
            {
                FeatureList.Add(Feature_t.Id_t.MicrosoftWordViewer);
            }
        }

        private static void PocketOutlookObjectModelApi(CeConfigDefines_t CeConfigDefines,
                                                        Feature_t.List_t  FeatureList)
        {
            // Look for WCEAPPSFE_MODULES_PIMUTIL
            if (CeConfigDefines.IsPresent("WCEAPPSFE_MODULES_PIMUTIL"))
            {
                FeatureList.Add(Feature_t.Id_t.PocketOutlookObjectModelApi);
            }
        }

        private static void StandardSdkForWindowsCeDotNet(CeConfigDefines_t CeConfigDefines,
                                                          Feature_t.List_t  FeatureList)
        {
            // Look for CE_MODULES_STANSDK
            if (CeConfigDefines.IsPresent("CE_MODULES_STANSDK"))
            {
                FeatureList.Add(Feature_t.Id_t.StandardSdkForWindowsCeDotNet);
            }
        }

        /// <summary>
        /// Both defines must be present. PIMUTIL alone also yields PocketOutlookObjectModelApi, so
        /// a config with both defines gets that feature and this one.
        /// </summary>
        private static void InboxSync(CeConfigDefines_t CeConfigDefines,
                                      Feature_t.List_t  FeatureList)
        {
            // Look for DATASYNC_MODULES_PEGOBJ and WCEAPPSFE_MODULES_PIMUTIL
            if (CeConfigDefines.IsPresent("DATASYNC_MODULES_PEGOBJ") &&
                CeConfigDefines.IsPresent("WCEAPPSFE_MODULES_PIMUTIL"))
            {
                FeatureList.Add(Feature_t.Id_t.InboxSync);
            }
        }

        /// <summary>
        /// Like InboxSync, this needs PEGOBJ, but paired with MSGSTORE instead of PIMUTIL. The two
        /// pairs are tested independently, so a config can match either one or both.
        /// </summary>
        private static void PocketOutlookDatabaseSync(CeConfigDefines_t CeConfigDefines,
                                                      Feature_t.List_t  FeatureList)
        {
            // Look for DATASYNC_MODULES_PEGOBJ and WCEAPPSFE_MODULES_MSGSTORE
            if (CeConfigDefines.IsPresent("DATASYNC_MODULES_PEGOBJ") &&
                CeConfigDefines.IsPresent("WCEAPPSFE_MODULES_MSGSTORE"))
            {
                FeatureList.Add(Feature_t.Id_t.PocketOutlookDatabaseSync);
            }
        }

        /// <summary>
        /// Either define is enough. A config with both still gets a single Help entry, because Add
        /// is reached only once.
        /// </summary>
        private static void Help(CeConfigDefines_t CeConfigDefines,
                                 Feature_t.List_t  FeatureList)
        {
            // Look for WCESHELLFE_MODULES_PEGHELP or IE_MODULES_HTMLHELP
            if (CeConfigDefines.IsPresent("WCESHELLFE_MODULES_PEGHELP") ||
                CeConfigDefines.IsPresent("IE_MODULES_HTMLHELP"))
            {
                FeatureList.Add(Feature_t.Id_t.Help);
            }
        }

        private static void Inbox(CeConfigDefines_t CeConfigDefines,
                                  Feature_t.List_t  FeatureList)
        {
            // Look for WCEAPPSFE_MODULES_PMAIL
            if (CeConfigDefines.IsPresent("WCEAPPSFE_MODULES_PMAIL"))
            {
                FeatureList.Add(Feature_t.Id_t.Inbox);
            }
        }

        private static void RemoteDesktopProtocol(CeConfigDefines_t CeConfigDefines,
                                                  Feature_t.List_t  FeatureList)
        {
            // Look for RDP_MODULES_CETSC
            if (CeConfigDefines.IsPresent("RDP_MODULES_CETSC"))
            {
                FeatureList.Add(Feature_t.Id_t.RemoteDesktopProtocol);
            }
        }

        private static void WindowsMessenger(CeConfigDefines_t CeConfigDefines,
                                             Feature_t.List_t  FeatureList)
        {
            // Look for DIRECTX_MODULES_MSMSGS
            if (CeConfigDefines.IsPresent("DIRECTX_MODULES_MSMSGS"))
            {
                FeatureList.Add(Feature_t.Id_t.WindowsMessenger);
            }
        }

        private static void WordPad(CeConfigDefines_t CeConfigDefines,
                                    Feature_t.List_t  FeatureList)
        {
            // Look for WCEAPPSFE_MODULES_PWORD
            if (CeConfigDefines.IsPresent("WCEAPPSFE_MODULES_PWORD"))
            {
                FeatureList.Add(Feature_t.Id_t.WordPad);
            }
        }

        private static void BluetoothModemGatewaySupport(CeConfigDefines_t CeConfigDefines,
                                                         Feature_t.List_t  FeatureList)
        {
            // Look for CE_MODULES_BTMODEM
            if (CeConfigDefines.IsPresent("CE_MODULES_BTMODEM"))
            {
                FeatureList.Add(Feature_t.Id_t.BluetoothModemGatewaySupport);
            }
        }

        private static void FileServer(CeConfigDefines_t CeConfigDefines,
                                       Feature_t.List_t  FeatureList)
        {
            // Look for SMBSERVER_SMB_FILEFACTORY
            if (CeConfigDefines.IsPresent("SMBSERVER_SMB_FILEFACTORY"))
            {
                FeatureList.Add(Feature_t.Id_t.FileServer);
            }
        }

        /// <summary>
        /// Unlike the other detectors, this reads a file instead of the defines: ppp.map in the
        /// same directory as the config file. The feature is appended only when that file opens and
        /// is read to its end without any line containing ppp2srvstub. A file that cannot be
        /// opened, or any matching line, returns without adding anything.
        /// </summary>
        private static void RasServerPptpServer(String CeConfigFilePath,
                                                Feature_t.List_t FeatureList)
        {
            // Look for ppp2srvstub.dll in the appropriate ppp.map file
            String Directory = Path.GetDirectoryName(CeConfigFilePath);
            // For a config path with no directory part, Path.GetDirectoryName gives an empty
            // string and Path.Combine then yields just "ppp.map", which is resolved against the
            // current directory.
            String PppMapPath= Path.Combine(Directory, @"ppp.map");

            StreamReader StreamReader;
            // The untyped catch takes every exception from opening, such as a missing file or
            // denied access, and ends the check with no feature added.
            try
            {
                StreamReader = new StreamReader(PppMapPath);
            }
            catch
            {
                return;
            }
            // The finally closes the reader on every exit from this block, including the early
            // return on a matching line.
            try
            {
                while (true)
                {
                    String Line = StreamReader.ReadLine();
                    // ReadLine returns null only at end of file, so the break means every line was
                    // checked without a match.
                    if (Line == null)
                    {
                        break;
                    }
                    // The pattern has no regex metacharacters, so Match succeeds exactly when the
                    // line contains this text with the same letter case, anywhere in the line.
                    String RegEx = "ppp2srvstub";
                    Match Match = Regex.Match(Line, RegEx);
                    if (Match.Success)
                    {
                        return;
                    }
                }
            }
            finally
            {
                StreamReader.Close();
            }
            // Reached only through the break at end of file, which means the map was readable and
            // no line matched.
            FeatureList.Add(Feature_t.Id_t.RasServerPptpServer);
        }

        private static void TranscriberHandwritingRecognizerApplication(CeConfigDefines_t CeConfigDefines,
                                                                        Feature_t.List_t  FeatureList)
        {
            // Look for WCESHELLFE_MODULES_TRANSCRIBER
            if (CeConfigDefines.IsPresent("WCESHELLFE_MODULES_TRANSCRIBER"))
            {
                FeatureList.Add(Feature_t.Id_t.TranscriberHandwritingRecognizerApplication);
            }
        }

        private static void InternetExplorerSampleBrowser(CeConfigDefines_t CeConfigDefines,
                                                          Feature_t.List_t  FeatureList)
        {
            // Look for IE_MODULES_IESAMPLE
            if (CeConfigDefines.IsPresent("IE_MODULES_IESAMPLE"))
            {
                FeatureList.Add(Feature_t.Id_t.InternetExplorerSampleBrowser);
            }
        }

        private static void InternetExplorerBrowserControlHost(CeConfigDefines_t CeConfigDefines,
                                                               Feature_t.List_t  FeatureList)
        {
            // Look for SHDOCVW_DOCHOST
            if (CeConfigDefines.IsPresent("SHDOCVW_DOCHOST"))
            {
                FeatureList.Add(Feature_t.Id_t.InternetExplorerBrowserControlHost);
            }
        }

        private static void InternetExplorerHtmlDhtmlApi(CeConfigDefines_t CeConfigDefines,
                                                         Feature_t.List_t  FeatureList)
        {
            // Look for IE_MODULES_MSHTML
            if (CeConfigDefines.IsPresent("IE_MODULES_MSHTML"))
            {
                FeatureList.Add(Feature_t.Id_t.InternetExplorerHtmlDhtmlApi);
            }
        }

        private static void InternetExplorerMultipleLanguageFullApi(CeConfigDefines_t CeConfigDefines,
                                                                    Feature_t.List_t  FeatureList)
        {
            // Look for MLANG_MLANG2
            if (CeConfigDefines.IsPresent("MLANG_MLANG2"))
            {
                FeatureList.Add(Feature_t.Id_t.InternetExplorerMultipleLanguageFullApi);
            }
        }

        private static void InternetExplorerTvStyleNavigation(CeConfigDefines_t CeConfigDefines,
                                                              Feature_t.List_t  FeatureList)
        {
            // Look for MSHTML_TVLENS
            if (CeConfigDefines.IsPresent("MSHTML_TVLENS"))
            {
                FeatureList.Add(Feature_t.Id_t.InternetExplorerTvStyleNavigation);
            }
        }

        private static void FixedWidthLayout(CeConfigDefines_t CeConfigDefines,
                                             Feature_t.List_t  FeatureList)
        {
            // Look for TVLENSREG_FWL
            if (CeConfigDefines.IsPresent("TVLENSREG_FWL"))
            {
                FeatureList.Add(Feature_t.Id_t.FixedWidthLayout);
            }
        }

        private static void DirectionalTabbing(CeConfigDefines_t CeConfigDefines,
                                               Feature_t.List_t  FeatureList)
        {
            // Look for TVLENSREG_DTA
            if (CeConfigDefines.IsPresent("TVLENSREG_DTA"))
            {
                FeatureList.Add(Feature_t.Id_t.DirectionalTabbing);
            }
        }

        private static void DisableVerticalScrollBarAndEvents(CeConfigDefines_t CeConfigDefines,
                                                              Feature_t.List_t FeatureList)
        {
            // Look for TVLENSREG_NOVSCRL
            if (CeConfigDefines.IsPresent("TVLENSREG_NOVSCRL"))
            {
                FeatureList.Add(Feature_t.Id_t.DisableVerticalScrollBarAndEvents);
            }
        }

        /// <summary>
        /// Passport detection depends on a single define.
        /// </summary>
        private static void PassportSSI1_4Authentication(CeConfigDefines_t CeConfigDefines,
                                                         Feature_t.List_t  FeatureList)
        {
            // Look for WININET_PASSPORT
            if (CeConfigDefines.IsPresent("WININET_PASSPORT"))
            {
                // Found WININET_PASSPORT to indicate that we have Passport
                FeatureList.Add(Feature_t.Id_t.PassportSSI1_4Authentication);
            }
        }

        private static void PocketInternetExplorerHtmlView(CeConfigDefines_t CeConfigDefines,
                                                           Feature_t.List_t  FeatureList)
        {
            // Look for WCESHELLFE_MODULES_WEBVIEW
            if (CeConfigDefines.IsPresent("WCESHELLFE_MODULES_WEBVIEW"))
            {
                FeatureList.Add(Feature_t.Id_t.PocketInternetExplorerHtmlView);
            }
        }

        private static void SampleIeInternetOptionsControlPanel(CeConfigDefines_t CeConfigDefines,
                                                                Feature_t.List_t  FeatureList)
        {
            // Look for IE_MODULES_INETCPL
            if (CeConfigDefines.IsPresent("IE_MODULES_INETCPL"))
            {
                FeatureList.Add(Feature_t.Id_t.SampleIeInternetOptionsControlPanel);
            }
        }

        private static void Jscript(CeConfigDefines_t CeConfigDefines,
                                    Feature_t.List_t  FeatureList)
        {
            // Look for SCRIPT_MODULES_JSCRIPT
            if (CeConfigDefines.IsPresent("SCRIPT_MODULES_JSCRIPT"))
            {
                FeatureList.Add(Feature_t.Id_t.Jscript);
            }
        }

        private static void Vbscript(CeConfigDefines_t CeConfigDefines,
                                     Feature_t.List_t  FeatureList)
        {
            // Look for SCRIPT_MODULES_VBSCRIPT
            if (CeConfigDefines.IsPresent("SCRIPT_MODULES_VBSCRIPT"))
            {
                FeatureList.Add(Feature_t.Id_t.Vbscript);
            }
        }

        private static void WmaAndMp3Streaming(CeConfigDefines_t CeConfigDefines,
                                               Feature_t.List_t  FeatureList)
        {
            // Any one of the three streaming defines is enough.
            if (CeConfigDefines.IsPresent("DXMASF_HTTPSTRM") ||
                CeConfigDefines.IsPresent("DXMASF_MSSTRM") ||
                CeConfigDefines.IsPresent("DXMASF_MSBSTRM"))
            {
                FeatureList.Add(Feature_t.Id_t.WmaAndMp3Streaming);
            }
        }

        private static void WmvAndMpeg4Streaming(CeConfigDefines_t CeConfigDefines,
                                                 Feature_t.List_t  FeatureList)
        {
            // This is the same three-way test as in WmaAndMp3Streaming, with
            // DIRECTX_MODULES_WMVDMOD also required. So this feature is only found in configs that
            // also yield WmaAndMp3Streaming.
            if (CeConfigDefines.IsPresent("DXMASF_HTTPSTRM") ||
                CeConfigDefines.IsPresent("DXMASF_MSSTRM") ||
                CeConfigDefines.IsPresent("DXMASF_MSBSTRM"))
            {
                // Look for DIRECTX_MODULES_WMVDMOD
                if (CeConfigDefines.IsPresent("DIRECTX_MODULES_WMVDMOD"))
                {
                    FeatureList.Add(Feature_t.Id_t.WmvAndMpeg4Streaming);
                }
            }
        }

        private static void DigitalRightsManagement(CeConfigDefines_t CeConfigDefines,
                                                    Feature_t.List_t  FeatureList)
        {
            // Look for DXMASF_DRMV7
            if (CeConfigDefines.IsPresent("DXMASF_DRMV7"))
            {
                FeatureList.Add(Feature_t.Id_t.DigitalRightsManagement);
            }
        }

        private static void AviFilter(CeConfigDefines_t CeConfigDefines,
                                      Feature_t.List_t  FeatureList)
        {
            // Look for QUARTZ_AVIDEC
            if (CeConfigDefines.IsPresent("QUARTZ_AVIDEC"))
            {
                FeatureList.Add(Feature_t.Id_t.AviFilter);
            }
        }

        private static void MidiFilter(CeConfigDefines_t CeConfigDefines,
                                       Feature_t.List_t  FeatureList)
        {
            // Look for QUARTZ_MIDIDM
            if (CeConfigDefines.IsPresent("QUARTZ_MIDIDM"))
            {
                FeatureList.Add(Feature_t.Id_t.MidiFilter);
            }
        }

        private static void WindowsMediaPlayerApplication(CeConfigDefines_t CeConfigDefines,
                                                          Feature_t.List_t  FeatureList)
        {
            // Look for DIRECTX_MODULES_CEPLAYER
            if (CeConfigDefines.IsPresent("DIRECTX_MODULES_CEPLAYER"))
            {
                FeatureList.Add(Feature_t.Id_t.WindowsMediaPlayerApplication);
            }
        }

        private static void WindowMediaPlayerOcx(CeConfigDefines_t CeConfigDefines,
                                                 Feature_t.List_t  FeatureList)
        {
            // Look for DIRECTX_MODULES_MSDXM
            if (CeConfigDefines.IsPresent("DIRECTX_MODULES_MSDXM"))
            {
                FeatureList.Add(Feature_t.Id_t.WindowMediaPlayerOcx);
            }
        }

        private static void AygShellApiSet(CeConfigDefines_t CeConfigDefines,
                                           Feature_t.List_t  FeatureList)
        {
            // Look for SHELLSDK_MODULES_AYGSHELL
            if (CeConfigDefines.IsPresent("SHELLSDK_MODULES_AYGSHELL"))
            {
                FeatureList.Add(Feature_t.Id_t.AygShellApiSet);
            }
        }

        private static void WindowsThinClientShell(CeConfigDefines_t CeConfigDefines,
                                                   Feature_t.List_t  FeatureList)
        {
            // Look for RDP_MODULES_WBTSHELL
            if (CeConfigDefines.IsPresent("RDP_MODULES_WBTSHELL"))
            {
                FeatureList.Add(Feature_t.Id_t.WindowsThinClientShell);
            }
        }

        private static void MicrosoftEnglishUsWindowsCeSpeechRecognizer(CeConfigDefines_t CeConfigDefines,
                                                                        Feature_t.List_t  FeatureList)
        {
            // Look for SPEECH_MODULES_SPSRENG
            if (CeConfigDefines.IsPresent("SPEECH_MODULES_SPSRENG"))
            {
                FeatureList.Add(Feature_t.Id_t.MicrosoftEnglishUsWindowsCeSpeechRecognizer);
            }
        }

        /// <summary>
        /// The first line of the text report joins both heading strings with a space, whereas the
        /// printout puts them on two centred lines.
        /// </summary>
        private void WriteHeading(StreamWriter StreamWriter)
        {
            String String = StringConstants_t.Heading0 + " " + StringConstants_t.Heading1;
            StreamWriter.WriteLine(String);
        }

        /// <summary>
        /// Each section after the heading starts with an empty line, so the file has blank
        /// separators between sections.
        /// </summary>
        private void WritePlatformProject(StreamWriter StreamWriter)
        {
            StreamWriter.WriteLine();
            String String = StringConstants_t.PlatformProject + " " + m_CeConfigFilePath;
            StreamWriter.WriteLine(String);
        }

        /// <summary>
        /// The license line names the SKU that RequiredSku reports for the current list, turned
        /// into text by LongResult0.
        /// </summary>
        private void WriteRequiredLicense(StreamWriter StreamWriter)
        {
            StreamWriter.WriteLine();
            String String = StringConstants_t.RequiredLicense + " " + StringConstants_t.LongResult0(m_FeatureList.RequiredSku);
            StreamWriter.WriteLine(String);
        }

        /// <summary>
        /// After a blank line, writes every string that LongResult1 yields for the required SKU,
        /// one per line.
        /// </summary>
        private void WriteLongSummary(StreamWriter StreamWriter)
        {
            StreamWriter.WriteLine();
            foreach (String String in StringConstants_t.LongResult1(m_FeatureList.RequiredSku))
            {
                StreamWriter.WriteLine(String);
            }
        }

        /// <summary>
        /// Writes one line per entry in the order the list enumerates: the SKU's display name from
        /// Sku_t.String, a space, dash and space, then the feature's own text.
        /// </summary>
        private void WriteDetails(StreamWriter StreamWriter)
        {
            StreamWriter.WriteLine();
            foreach (Feature_t Feature in m_FeatureList)
            {
                String Line = Feature.Sku.String + " - ";
                Line += Feature.String;
                StreamWriter.WriteLine(Line);
            }
        }

        // Print the Heading
        private void PrintHeading(Graphics Graphics,
                                  Int32   MarginLeft,
                                  Int32   MarginRight,
                                  ref Int32   StartY)
        {
            // First line
            Font Font = new Font("Times New Roman", 16);
            // Both heading lines use the same 16-point font and are centred separately.
            String PString0 = StringConstants_t.Heading0;
            SizeF SizeF0 = Graphics.MeasureString(PString0, Font);
            // Centres the line by subtracting the text width from the sum of both margins and
            // halving. With left 100, right 750 and width 250, the text starts at 300 and ends at
            // 550, and its midpoint 425 is the midpoint of the margins.
            Int32 StartX = (MarginLeft + MarginRight - Convert.ToInt32(SizeF0.Width))/2;
            Graphics.DrawString(PString0, Font, Brushes.Black, StartX, StartY);
            // Heights are rounded up before conversion, so a line never overlaps the next; a
            // measured height of 18.4 advances StartY by 19.
            StartY += Convert.ToInt32(Math.Ceiling(SizeF0.Height));

            // Second line
            String PString1 = StringConstants_t.Heading1;
            SizeF SizeF1 = Graphics.MeasureString(PString1, Font);
            // The second heading line is recentred with its own measured width, so lines of
            // different length are each centred.
            StartX = (MarginLeft + MarginRight - Convert.ToInt32(SizeF1.Width))/2;
            Graphics.DrawString(PString1, Font, Brushes.Black, StartX, StartY);
            StartY += Convert.ToInt32(Math.Ceiling(SizeF1.Height));
        }

        // Print the PlatformProject
        private void PrintPlatformProject(Graphics Graphics, 
                                          Int32    MarginLeft,
                                          ref Int32    StartY)
        {
            // First line
            String PString0 = StringConstants_t.PlatformProject + " " + m_CeConfigFilePath;
            // The body sections share a 10-point font and start at the left margin. Each method
            // advances the caller's StartY through the ref parameter, so the next section starts
            // below it.
            Font Font = new Font("Times New Roman", 10);
            SizeF SizeF0 = Graphics.MeasureString(PString0, Font);
            Graphics.DrawString(PString0, Font, Brushes.Black, MarginLeft, StartY);
            StartY += Convert.ToInt32(Math.Ceiling(SizeF0.Height));
        }

        private void PrintRequiredLicense(Graphics Graphics,
                                          Int32   MarginLeft,
                                          ref Int32   StartY)
        {
            // First line
            String PString0 = StringConstants_t.RequiredLicense + " " + StringConstants_t.LongResult0(m_FeatureList.RequiredSku);
            Font Font = new Font("Times New Roman", 10);
            SizeF SizeF0 = Graphics.MeasureString(PString0, Font);
            Graphics.DrawString(PString0, Font, Brushes.Black, MarginLeft, StartY);
            // StartY is returned to the caller through ref, which is what lets OnPrintPage chain
            // the sections one below another.
            StartY += Convert.ToInt32(Math.Ceiling(SizeF0.Height));
        }

        private void PrintLongSummary(Graphics Graphics,
                                      Int32   MarginLeft,
                                      ref Int32   StartY)
        {
            Font Font = new Font("Times New Roman", 10);
            // The Blank flag makes the first string also push StartY down by its own height before
            // drawing, which leaves one empty line above the summary. When LongResult1 yields
            // nothing, no space is added at all.
            Boolean Blank = true;
            foreach (String PString in StringConstants_t.LongResult1(m_FeatureList.RequiredSku))
            {
                SizeF SizeF = Graphics.MeasureString(PString, Font);
                if (Blank)
                {
                    StartY += Convert.ToInt32(Math.Ceiling(SizeF.Height));
                    Blank = false;
                }
                Graphics.DrawString(PString, Font, Brushes.Black, MarginLeft, StartY);
                StartY += Convert.ToInt32(Math.Ceiling(SizeF.Height));
            }
        }

        /// <summary>
        /// Draws the features that have not been printed yet, starting at m_NextFeatureToPrint, and
        /// advances that counter once per drawn line so the next page can resume there. Every call,
        /// including those for later pages, begins with a one-line gap whose height is measured
        /// from a single space.
        /// </summary>
        private void PrintFeatures(Graphics         Graphics,
                                   Int32            MarginLeft,
                                   Int32            MarginBottom,
                                   ref Int32            StartY,
                                   Feature_t.List_t FeatureList)
        {
            // Print a blank line
            Font Font = new Font("Times New Roman", 10);
            String PString0 = " ";
            SizeF SizeF0 = Graphics.MeasureString(PString0, Font);
            Graphics.DrawString(PString0, Font, Brushes.Black, MarginLeft, StartY);
            StartY += Convert.ToInt32(Math.Ceiling(SizeF0.Height));

            Int32 FeatureIndex = 0;
            foreach (Feature_t Feature in FeatureList)
            {
                // Features printed on earlier pages are skipped by position. FeatureIndex counts
                // every entry while m_NextFeatureToPrint counts only printed ones, and the two
                // meet at the first unprinted entry.
                if (FeatureIndex >= m_NextFeatureToPrint)
                {
                    String PString = Feature.Sku.String + " - ";
                    PString += Feature.String;
                    SizeF SizeF = Graphics.MeasureString(PString, Font);
                    Graphics.DrawString(PString, Font, Brushes.Black, MarginLeft, StartY);
                    Int32 Height = Convert.ToInt32(Math.Ceiling(SizeF.Height));
                    StartY += Height;
                    m_NextFeatureToPrint++;
                    // The room test comes after drawing, so the first pending feature on a page is
                    // always drawn and every page makes progress. The loop stops once the space
                    // left could not hold another line of the same height. Example: with the
                    // bottom margin at 1000 and StartY at 985 after a 17-unit line, 15 units
                    // remain, which is under 17, so the page ends.
                    Int32 RemainingHeight = MarginBottom - StartY;
                    if (RemainingHeight < Height)
                    {
                        break;
                    }
                }
                FeatureIndex++;
            }
        }

        /// <summary>
        /// The file is opened before anything is written. If it cannot be opened, a message box
        /// tells why and no report is produced.
        /// </summary>
        public void WriteResults(String ResultFilePath)
        {
            // Opening gets its own try so that only open failures become a message box. Errors
            // while writing pass to the caller after the finally has closed the file.
            StreamWriter StreamWriter;
            try
            {
                // This StreamWriter constructor creates the file, or overwrites an existing one,
                // using UTF-8 encoding.
                StreamWriter = new StreamWriter(ResultFilePath);
            }
            catch (Exception Exception)
            {
                string Caption = StringConstants_t.AccessErrorCaption;
                MessageBox.Show(Exception.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // The sections are written in the same order as on the printed first page.
                WriteHeading(StreamWriter);
                WritePlatformProject(StreamWriter);
                WriteRequiredLicense(StreamWriter);
                WriteLongSummary(StreamWriter);
                WriteDetails(StreamWriter);
            }
            finally
            {
                // Close flushes the buffered text, and releases the file even when a write throws.
                StreamWriter.Close();
            }
        }

        /// <summary>
        /// Called by the print document once per page. The first page, recognised by
        /// m_NextFeatureToPrint being zero, carries the heading, project path, license and summary
        /// before the features. Later pages carry only features, each page starting at its top
        /// margin. HasMorePages stays true while some features remain unprinted, so an empty list
        /// gives a single page.
        /// </summary>
        private void OnPrintPage(Object sender, PrintPageEventArgs PrintPageEventArgs)
        {
            Graphics Graphics = PrintPageEventArgs.Graphics;
            // Both branches start drawing at the top of the margin box, and the Print helpers move
            // StartY down as they go.
            Int32 StartY = PrintPageEventArgs.MarginBounds.Y;

            if (this.m_NextFeatureToPrint == 0)
            {
                this.PrintHeading(Graphics,
                                  PrintPageEventArgs.MarginBounds.Left,
                                  PrintPageEventArgs.MarginBounds.Right,
                                  ref StartY);
                this.PrintPlatformProject(Graphics,
                                          PrintPageEventArgs.MarginBounds.Left,
                                          ref StartY);
                this.PrintRequiredLicense(Graphics,
                                          PrintPageEventArgs.MarginBounds.Left,
                                          ref StartY);
                this.PrintLongSummary(Graphics,
                                      PrintPageEventArgs.MarginBounds.Left,
                                      ref StartY);
                this.PrintFeatures(Graphics,
                                   PrintPageEventArgs.MarginBounds.Left,
                                   PrintPageEventArgs.MarginBounds.Bottom,
                                   ref StartY,
                                   this.m_FeatureList);
                PrintPageEventArgs.HasMorePages = this.m_NextFeatureToPrint < this.m_FeatureList.Count;
            }
            else
            {
                this.PrintFeatures(Graphics,
                                   PrintPageEventArgs.MarginBounds.Left,
                                   PrintPageEventArgs.MarginBounds.Bottom,
                                   ref StartY,
                                   this.m_FeatureList);
                PrintPageEventArgs.HasMorePages = this.m_NextFeatureToPrint < this.m_FeatureList.Count;
            }
        }

        /// <summary>
        /// Resets the resume counter, hooks OnPrintPage onto the shared Common.g_PrintDocument for
        /// this one job, prints, and unhooks in finally so that a later job does not fire this
        /// handler a second time. A Win32Exception thrown by Print is caught, and nothing is shown
        /// to the user.
        /// </summary>
        public void Print()
        {
            // Add our event handler
            this.m_NextFeatureToPrint = 0;
            PrintPageEventHandler PrintPageEventHandler  = new PrintPageEventHandler(OnPrintPage);
            Common.g_PrintDocument.PrintPage += PrintPageEventHandler;

            // Print
            try
            {
                // Print raises PrintPage repeatedly, once per page, while HasMorePages is true;
                // all those calls happen before this call returns, so the handler can be removed
                // afterwards.
                Common.g_PrintDocument.Print();
            }
            catch (Win32Exception)
            {
            }
            finally
            {
                // Remove our event handler
                Common.g_PrintDocument.PrintPage -= PrintPageEventHandler;
            }
        }

        /// <summary>
        /// Uses the same hook and unhook as Print, but renders the pages into a modal
        /// PrintPreviewDialog. The counter reset matters here: left at the end of a previous job,
        /// the first page would take the later-page path and show only a blank gap, with no header
        /// and no features.
        /// </summary>
        public void PrintPreview()
        {
            // Add our event handler
            this.m_NextFeatureToPrint = 0;
            PrintPageEventHandler PrintPageEventHandler  = new PrintPageEventHandler(OnPrintPage);
            Common.g_PrintDocument.PrintPage += PrintPageEventHandler;

            // Print Preview
            PrintPreviewDialog PrintPreviewDialog = new PrintPreviewDialog();
            PrintPreviewDialog.Document = Common.g_PrintDocument;
            try
            {
                // ShowDialog blocks until the dialog closes, so the handler stays attached for as
                // long as the preview may request pages.
                PrintPreviewDialog.ShowDialog();
            }
            catch (InvalidPrinterException InvalidPrinterException)
            {
                // An InvalidPrinterException from the dialog is shown in a message box that uses
                // its message as both text and caption. The finally still removes the handler.
                MessageBox.Show(InvalidPrinterException.Message, InvalidPrinterException.Message,
                 MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Remove our event handler
                Common.g_PrintDocument.PrintPage -= PrintPageEventHandler;
            }
        }

        /// <summary>
        /// Scans the config at the given path and rebuilds the feature list from scratch. If the
        /// file cannot be read or is judged invalid, it shows a message box, also sets the status
        /// text when a status bar is given, and returns false. In those cases the list stays empty
        /// and the new path is kept, so the previous results are lost. Returns true once every
        /// detector has run. StatusBar may be null, in which case only message boxes report
        /// problems.
        /// </summary>
        public Boolean FindFeatures(String CeConfigFilePath, StatusBar StatusBar)
        {
            // The path is stored first so that RasServerPptpServer and the report headers can use
            // it.
            m_CeConfigFilePath = CeConfigFilePath;
		
			// Clear the existing list of found features (if any)
            m_FeatureList = new Feature_t.List_t();

            // Indicate processing in the statusbar
            if (StatusBar != null)
            {
                // The status bar shows "processing", then an error text, then "done"; only the
                // final assignment on a given path remains visible.
                StatusBar.Text  = StringConstants_t.ProcessingStatus;
            }

            // Read the defines in the ce.config file
            CeConfigDefines_t CeConfigDefines = new CeConfigDefines_t();
            Boolean IsValid = false;
            try
            {
                // ReadDefines reports validity through its return value, while failures to reach
                // the file arrive as the exceptions caught below.
                IsValid = CeConfigDefines.ReadDefines(CeConfigFilePath);
            }
            catch(FileNotFoundException FileNotFoundException)
            {
                // Handle the exception
                if (StatusBar != null)
                {
                    StatusBar.Text = FileNotFoundException.Message;
                }
                // FileNotFoundException and DirectoryNotFoundException each get their own caption.
                // Any other exception falls to the general catch and is shown under the
                // access-error caption.
                string Caption             = StringConstants_t.FileNotFoundCaption;
                MessageBox.Show(FileNotFoundException.Message, Caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (DirectoryNotFoundException DirectoryNotFoundException)
            {
                // Handle the exception
                if (StatusBar != null)
                {
                    StatusBar.Text = DirectoryNotFoundException.Message;
                }
                string Caption             = StringConstants_t.DirectoryNotFoundCaption;
                MessageBox.Show(DirectoryNotFoundException.Message, Caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception Exception)
            {
                // Handle the exception
                if (StatusBar != null)
                {
                    StatusBar.Text = Exception.Message;
                }
                string Caption             = StringConstants_t.AccessErrorCaption;
                MessageBox.Show(Exception.Message, Caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Alert the user if the ce.config file appears not to be valid
            if (!IsValid)
            {
                // Indicate the invalid file in the statusbar
                if (StatusBar != null)
                {
                    StatusBar.Text = StringConstants_t.InvalidCeConfigStatus;
                }

                // Message box
                String Caption = StringConstants_t.InvalidCeConfigCaption;
                // An unreadable file and an invalid one both return false, but only the invalid
                // case uses fixed message text instead of an exception message.
                MessageBox.Show(StringConstants_t.InvalidCeConfigMessage, Caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Search for features
            MicrosoftPDFViewer(CeConfigDefines, m_FeatureList);
            // The detectors run in a fixed sequence, each appending at most one id. All except one
            // take the parsed defines.
            MicrosoftExcelViewer(CeConfigDefines, m_FeatureList);
            MicrosoftImageViewer(CeConfigDefines, m_FeatureList);
            MicrosoftPowerPointViewer(CeConfigDefines, m_FeatureList);
            MicrosoftWordViewer(CeConfigDefines, m_FeatureList);
            PocketOutlookObjectModelApi(CeConfigDefines, m_FeatureList);
            StandardSdkForWindowsCeDotNet(CeConfigDefines, m_FeatureList);
            InboxSync(CeConfigDefines, m_FeatureList);
            PocketOutlookDatabaseSync(CeConfigDefines, m_FeatureList);
            Help(CeConfigDefines, m_FeatureList);
            Inbox(CeConfigDefines, m_FeatureList);
            RemoteDesktopProtocol(CeConfigDefines, m_FeatureList);
            WindowsMessenger(CeConfigDefines, m_FeatureList);
            WordPad(CeConfigDefines, m_FeatureList);
            BluetoothModemGatewaySupport(CeConfigDefines, m_FeatureList);
            FileServer(CeConfigDefines, m_FeatureList);
            // Takes the stored path rather than the defines, because it reads ppp.map from the
            // config file's directory.
            RasServerPptpServer(m_CeConfigFilePath, m_FeatureList);
            TranscriberHandwritingRecognizerApplication(CeConfigDefines, m_FeatureList);
            InternetExplorerSampleBrowser(CeConfigDefines, m_FeatureList);
            InternetExplorerBrowserControlHost(CeConfigDefines, m_FeatureList);
            InternetExplorerHtmlDhtmlApi(CeConfigDefines, m_FeatureList);
            InternetExplorerMultipleLanguageFullApi(CeConfigDefines, m_FeatureList);
            InternetExplorerTvStyleNavigation(CeConfigDefines, m_FeatureList);
            FixedWidthLayout(CeConfigDefines, m_FeatureList);
            DirectionalTabbing(CeConfigDefines, m_FeatureList);
            DisableVerticalScrollBarAndEvents(CeConfigDefines, m_FeatureList);
            PassportSSI1_4Authentication(CeConfigDefines, m_FeatureList);
            PocketInternetExplorerHtmlView(CeConfigDefines, m_FeatureList);
            SampleIeInternetOptionsControlPanel(CeConfigDefines, m_FeatureList);
            Jscript(CeConfigDefines, m_FeatureList);
            Vbscript(CeConfigDefines, m_FeatureList);
            WmaAndMp3Streaming(CeConfigDefines, m_FeatureList);
            WmvAndMpeg4Streaming(CeConfigDefines, m_FeatureList);
            DigitalRightsManagement(CeConfigDefines, m_FeatureList);
            AviFilter(CeConfigDefines, m_FeatureList);
            MidiFilter(CeConfigDefines, m_FeatureList);
            WindowsMediaPlayerApplication(CeConfigDefines, m_FeatureList);
            WindowMediaPlayerOcx(CeConfigDefines, m_FeatureList);
            AygShellApiSet(CeConfigDefines, m_FeatureList);
            WindowsThinClientShell(CeConfigDefines, m_FeatureList);
            // This is the last detector; the change of unknown SKUs to Core runs only after this
            // point, so it sees every appended feature.
            MicrosoftEnglishUsWindowsCeSpeechRecognizer(CeConfigDefines, m_FeatureList);
			
			// All other features are the Core sku
			m_FeatureList.ChangeUnknownToCoreSku();

            // Indicate the file has been processed in the StatusBar
            if (StatusBar != null)
            {
                // Reached only when the file was read, judged valid and fully scanned.
                StatusBar.Text = StringConstants_t.DoneProcessingStatus;
            }

            return true;
        }
    }
}
