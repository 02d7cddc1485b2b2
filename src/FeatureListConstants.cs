/*
 * Display texts for the optional features, held as compile-time constants, so each use is replaced
 * by the literal itself. The feature lines that the tests check carry these same texts after the
 * tier, as in "Professional - WordPad", so changing a text changes what those tests expect. The
 * names fall into groups: viewers and Outlook interfaces, sync, applications and servers, browser
 * parts, scripting, media, and shell and speech.
 */
using System;

namespace SKUTool
{
    /// <summary>
    /// The display name of each optional feature, one for each Feature_t.Id_t before LastFeature.
    /// </summary>
    public class FeatureListConstants
    {
        public const String MicrosoftPDFViewer = "Microsoft PDF Viewer";
        /// <summary>
        /// In the tests, a header defining VIEWERS_MODULES_XLS gives the line "Professional Plus -
        /// Microsoft Excel Viewer", and that feature also makes Professional Plus the required
        /// license there.
        /// </summary>
        public const String MicrosoftExcelViewer = "Microsoft Excel Viewer";
        public const String MicrosoftImageViewer = "Microsoft Image Viewer";
        public const String MicrosoftPowerPointViewer = "Microsoft PowerPoint Viewer";
        public const String MicrosoftWordViewer = "Microsoft Word Viewer";
        public const String PocketOutlookObjectModelApi = "Pocket Outlook Object Model API";
        public const String StandardSdkForWindowsCeDotNet = "Standard SDK for Windows CE .NET";
        public const String InboxSync = "Inbox Sync";
        public const String PocketOutlookDatabaseSync = "Pocket Outlook Database Sync";
        /// <summary>
        /// Expected in the tests as "Professional - Help" for IE_MODULES_HTMLHELP, which they
        /// define with a value.
        /// </summary>
        public const String Help = "Help";
        public const String Inbox = "Inbox";
        public const String RemoteDesktopProtocol = "Remote Desktop Protocol";
        public const String WindowsMessenger = "Windows Messenger";
        /// <summary>
        /// Expected in the tests as "Professional - WordPad" for WCEAPPSFE_MODULES_PWORD.
        /// </summary>
        public const String WordPad = "WordPad";
        public const String BluetoothModemGatewaySupport = "Bluetooth Modem Gateway Support";
        public const String FileServer = "File Server";
        /// <summary>
        /// The tests expect "Professional - RAS Server/PPTP Server" only when the PPP map lists no
        /// stub.
        /// </summary>
        public const String RasServerPptpServer = "RAS Server/PPTP Server";
        public const String TranscriberHandwritingRecognizerApplication = "Transcriber Handwriting Recognizer Application";
        public const String InternetExplorerSampleBrowser = "Internet Explorer Sample Browser";
        /// <summary>
        /// Hyphens inside a text, as in TV-Style or MPEG-4, have no spaces around them, so they
        /// don't read like the " - " that parts tier from feature in a line.
        /// </summary>
        public const String TvStyleNavigationComponents = "TV-Style Navigation Components";
        public const String InternetExplorerBrowserControlHost = "Internet Explorer Browser Control Host";
        public const String InternetExplorerHtmlDhtmlApi = "Internet Explorer HTML/DHTML API";
        public const String InternetExplorerMultipleLanguageFullApi = "Internet Explorer Multiple Language Full API";
        public const String InternetExplorerTvStyleNavigation = "Internet Explorer TV-Style Navigation";
        public const String FixedWidthLayout = "Fixed Width Layout";
        public const String DirectionalTabbing = "Directional Tabbing";
        public const String DisableVerticalScrollBarAndEvents = "Disable Vertical Scroll Bar and Events";
        public const String PassportSSI1_4Authentication = "Passport SSI 1.4 Authentication";
        public const String PocketInternetExplorerHtmlView = "Pocket Internet Explorer HTML View";
        public const String SampleIeInternetOptionsControlPanel = "Sample IE Internet Options Control Panel";
        public const String Jscript = "JScript";
        public const String Vbscript = "VBScript";
        public const String WmaAndMp3Streaming = "WMA and MP3 Streaming";
        public const String WmvAndMpeg4Streaming = "WMV and MPEG-4 Streaming";
        public const String DigitalRightsManagement = "Digital Rights Management";
        public const String AviFilter = "AVI Filter";
        public const String MidiFilter = "MIDI Filter";
        public const String WindowsMediaPlayerApplication = "Windows Media Player Application";
        public const String WindowMediaPlayerOcx = "Windows Media Player OCX";
        public const String AygShellApiSet = "AYGShell API Set";
        public const String WindowsThinClientShell = "Windows Thin Client Shell";
        public const String MicrosoftEnglishUsWindowsCeSpeechRecognizer = "Microsoft English (US) Windows CE Speech Recognizer";
    }
}
