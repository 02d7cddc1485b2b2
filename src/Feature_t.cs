/*
 * Maps each feature identifier to the SKU it needs and to a display string, and works out the SKU
 * that a set of features requires. Feature_t wraps one Id_t and answers Sku and String from the
 * static table s_FeatureInfo, which is indexed by the enum value. InitFeatureInfo fills that table
 * the first time either property is read. List_t adds features one at a time and keeps the highest
 * SKU id seen so far in m_RequiredSku, starting from Unknown. After the adds,
 * ChangeUnknownToCoreSku turns a result that is still Unknown into Core.
 */
using System;
using System.Collections;

namespace SKUTool
{
    /******************************************************************************
    *                               Feature_t                                     *
    *******************************************************************************/
    public class Feature_t
    {
        //=============================Public===============================
        public enum Id_t
        {
            /// <summary>
            /// Each value's integer position is its index into s_FeatureInfo. LastFeature must stay
            /// last because it gives the table's length. A value added before it also needs its own
            /// assignment in InitFeatureInfo; without one, Sku and String read a null entry and
            /// throw NullReferenceException.
            /// </summary>
            MicrosoftPDFViewer
            , MicrosoftExcelViewer
            , MicrosoftImageViewer
            , MicrosoftPowerPointViewer
            , MicrosoftWordViewer
            , PocketOutlookObjectModelApi
            , StandardSdkForWindowsCeDotNet
            , InboxSync
            , PocketOutlookDatabaseSync
            , Help
            , Inbox
            , RemoteDesktopProtocol
            , WindowsMessenger
            , WordPad
            , BluetoothModemGatewaySupport
            , FileServer
            , RasServerPptpServer
            , TranscriberHandwritingRecognizerApplication
            , InternetExplorerSampleBrowser
            , TvStyleNavigationComponents
            , InternetExplorerBrowserControlHost
            , InternetExplorerHtmlDhtmlApi
            , InternetExplorerMultipleLanguageFullApi
            , InternetExplorerTvStyleNavigation
            , FixedWidthLayout
            , DirectionalTabbing
            , DisableVerticalScrollBarAndEvents
            , PassportSSI1_4Authentication
            , PocketInternetExplorerHtmlView
            , SampleIeInternetOptionsControlPanel
            , Jscript
            , Vbscript
            , WmaAndMp3Streaming
            , WmvAndMpeg4Streaming
            , DigitalRightsManagement
            , AviFilter
            , MidiFilter
            , WindowsMediaPlayerApplication
            , WindowMediaPlayerOcx
            , AygShellApiSet
            , WindowsThinClientShell
            , MicrosoftEnglishUsWindowsCeSpeechRecognizer
            , LastFeature
        };
        //........
        public Feature_t(Id_t Id)
        {
            // No range check happens here. Passing LastFeature or a cast out-of-range value is
            // accepted, but the first read of Sku or String then throws IndexOutOfRangeException.
            m_Id = Id;
        }//........
        public Sku_t Sku
        {
            get
            {
                // The table is filled lazily, so every accessor must make this call before
                // indexing s_FeatureInfo.
                InitFeatureInfo();
                // Returns the Sku_t held in the shared table entry, so every Feature_t with the
                // same Id returns the same object.
                return s_FeatureInfo[(int)m_Id].Sku;
            }
        }
        //........
        public string String
        {
            get
            {
                // Same lazy-fill step as Sku; the string comes from FeatureListConstants through
                // the table entry.
                InitFeatureInfo();
                return s_FeatureInfo[(int)m_Id].String;
            }
        }
        //........
        public class List_t : IEnumerable
        {
            /// <summary>
            /// Holds Feature_t objects in the order they were added. Duplicates are kept, so Count
            /// and enumeration include repeated ids.
            /// </summary>
            private ArrayList m_ArrayList;
            /// <summary>
            /// Running maximum of the added features' SKU ids, compared by Sku_t.Id_t's underlying
            /// values. Each raise stores a new Sku_t.
            /// </summary>
            private Sku_t m_RequiredSku;
            //........
            public List_t()
            {
                m_ArrayList = new ArrayList();
                // Unknown is the starting point. Until a feature with a higher id is added, or
                // ChangeUnknownToCoreSku runs, RequiredSku reports Unknown.
                m_RequiredSku = new Sku_t(Sku_t.Id_t.Unknown);
            }//........
            /// <summary>
            /// Enumerates the Feature_t objects themselves, not Id_t values, so callers must cast
            /// each item to Feature_t.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                return m_ArrayList.GetEnumerator();
            }//........
            public int Count
            {
                get
                {
                    return m_ArrayList.Count;
                }
            }//........
            /// <summary>
            /// Reading Feature.Sku here triggers InitFeatureInfo on the first Add, so the table is
            /// always ready for this comparison.
            /// </summary>
            public void Add(Id_t Id)
            {
                Feature_t Feature = new Feature_t(Id);
                m_ArrayList.Add(Feature);
                // Only a strictly higher id replaces the current requirement, so adding a
                // duplicate or a lower-ranked feature leaves it unchanged. For example, adding
                // Help (Pro) and then MicrosoftPDFViewer (ProPlus) ends at ProPlus if ProPlus is
                // declared after Pro in Sku_t.Id_t; adding Help again afterwards changes nothing.
                if (Feature.Sku.Id > m_RequiredSku.Id)
                {
                    m_RequiredSku = new Sku_t(Feature.Sku.Id);
                }
            }//........
            /// <summary>
            /// Reflects only the adds made so far. Read it after all features are added, and after
            /// ChangeUnknownToCoreSku if Core should replace Unknown.
            /// </summary>
            public Sku_t RequiredSku
            {
                get
                {
                    return m_RequiredSku;
                }
            }
            //........
            public void ChangeUnknownToCoreSku()
            {
                // True for an empty list, or when no added feature's SKU id exceeded Unknown. Once
                // replaced, Core is the new baseline: a later Add still raises it if the feature's
                // id compares higher.
                if (m_RequiredSku.Id == Sku_t.Id_t.Unknown)
                {
                    m_RequiredSku = new Sku_t(Sku_t.Id_t.Core);
                }
            }
        }//========= End of List_t Class ==========
        //=============================Private==============================
        private Id_t m_Id;
        /// <summary>
        /// Sized by LastFeature, so it has one slot per real feature, and LastFeature itself has no
        /// slot. The slots stay null until InitFeatureInfo runs.
        /// </summary>
        private static FeatureInfoEntry_t[] s_FeatureInfo = new FeatureInfoEntry_t[(int)Id_t.LastFeature];
        /// <summary>
        /// Shared by all Feature_t instances; it guards the one-time fill of s_FeatureInfo.
        /// </summary>
        static bool s_Initialized = false;
        //........
        static void InitFeatureInfo()
        {
            if (s_Initialized == false)
            {
                // The flag is set before the entries are written, so a call that arrives while
                // filling is still under way would not start the fill a second time.
                s_Initialized = true;
                // The five viewer features map to ProPlus; every other entry below maps to Pro.
                // Changing a feature's SKU here changes what List_t.RequiredSku reports for any
                // list that contains it.
                s_FeatureInfo[(int)Id_t.MicrosoftPDFViewer] = new FeatureInfoEntry_t(Sku_t.Id_t.ProPlus, FeatureListConstants.MicrosoftPDFViewer);
                s_FeatureInfo[(int)Id_t.MicrosoftExcelViewer] = new FeatureInfoEntry_t(Sku_t.Id_t.ProPlus, FeatureListConstants.MicrosoftExcelViewer);
                s_FeatureInfo[(int)Id_t.MicrosoftImageViewer] = new FeatureInfoEntry_t(Sku_t.Id_t.ProPlus, FeatureListConstants.MicrosoftImageViewer);
                s_FeatureInfo[(int)Id_t.MicrosoftPowerPointViewer] = new FeatureInfoEntry_t(Sku_t.Id_t.ProPlus, FeatureListConstants.MicrosoftPowerPointViewer);
                s_FeatureInfo[(int)Id_t.MicrosoftWordViewer] = new FeatureInfoEntry_t(Sku_t.Id_t.ProPlus, FeatureListConstants.MicrosoftWordViewer);
                s_FeatureInfo[(int)Id_t.PocketOutlookObjectModelApi] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.PocketOutlookObjectModelApi);
                s_FeatureInfo[(int)Id_t.StandardSdkForWindowsCeDotNet] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.StandardSdkForWindowsCeDotNet);
                s_FeatureInfo[(int)Id_t.InboxSync] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.InboxSync);
                s_FeatureInfo[(int)Id_t.PocketOutlookDatabaseSync] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.PocketOutlookDatabaseSync);
                s_FeatureInfo[(int)Id_t.Help] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.Help);
                s_FeatureInfo[(int)Id_t.Inbox] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.Inbox);
                s_FeatureInfo[(int)Id_t.RemoteDesktopProtocol] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.RemoteDesktopProtocol);
                s_FeatureInfo[(int)Id_t.WindowsMessenger] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.WindowsMessenger);
                s_FeatureInfo[(int)Id_t.WordPad] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.WordPad);
                s_FeatureInfo[(int)Id_t.BluetoothModemGatewaySupport] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.BluetoothModemGatewaySupport);
                s_FeatureInfo[(int)Id_t.FileServer] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.FileServer);
                s_FeatureInfo[(int)Id_t.RasServerPptpServer] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.RasServerPptpServer);
                s_FeatureInfo[(int)Id_t.TranscriberHandwritingRecognizerApplication] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.TranscriberHandwritingRecognizerApplication);
                s_FeatureInfo[(int)Id_t.InternetExplorerSampleBrowser] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.InternetExplorerSampleBrowser);
                s_FeatureInfo[(int)Id_t.TvStyleNavigationComponents] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.TvStyleNavigationComponents);
                s_FeatureInfo[(int)Id_t.InternetExplorerBrowserControlHost] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.InternetExplorerBrowserControlHost);
                s_FeatureInfo[(int)Id_t.InternetExplorerHtmlDhtmlApi] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.InternetExplorerHtmlDhtmlApi);
                s_FeatureInfo[(int)Id_t.InternetExplorerMultipleLanguageFullApi] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.InternetExplorerMultipleLanguageFullApi);
                s_FeatureInfo[(int)Id_t.InternetExplorerTvStyleNavigation] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.InternetExplorerTvStyleNavigation);
                s_FeatureInfo[(int)Id_t.FixedWidthLayout] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.FixedWidthLayout);
                s_FeatureInfo[(int)Id_t.DirectionalTabbing] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.DirectionalTabbing);
                s_FeatureInfo[(int)Id_t.DisableVerticalScrollBarAndEvents] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.DisableVerticalScrollBarAndEvents);
                s_FeatureInfo[(int)Id_t.PassportSSI1_4Authentication] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.PassportSSI1_4Authentication);
                s_FeatureInfo[(int)Id_t.PocketInternetExplorerHtmlView] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.PocketInternetExplorerHtmlView);
                s_FeatureInfo[(int)Id_t.SampleIeInternetOptionsControlPanel] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.SampleIeInternetOptionsControlPanel);
                s_FeatureInfo[(int)Id_t.Jscript] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.Jscript);
                s_FeatureInfo[(int)Id_t.Vbscript] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.Vbscript);
                s_FeatureInfo[(int)Id_t.WmaAndMp3Streaming] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.WmaAndMp3Streaming);
                s_FeatureInfo[(int)Id_t.WmvAndMpeg4Streaming] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.WmvAndMpeg4Streaming);
                s_FeatureInfo[(int)Id_t.DigitalRightsManagement] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.DigitalRightsManagement);
                s_FeatureInfo[(int)Id_t.AviFilter] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.AviFilter);
                s_FeatureInfo[(int)Id_t.MidiFilter] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.MidiFilter);
                s_FeatureInfo[(int)Id_t.WindowsMediaPlayerApplication] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.WindowsMediaPlayerApplication);
                s_FeatureInfo[(int)Id_t.WindowMediaPlayerOcx] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.WindowMediaPlayerOcx);
                s_FeatureInfo[(int)Id_t.AygShellApiSet] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.AygShellApiSet);
                s_FeatureInfo[(int)Id_t.WindowsThinClientShell] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.WindowsThinClientShell);
                s_FeatureInfo[(int)Id_t.MicrosoftEnglishUsWindowsCeSpeechRecognizer] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.MicrosoftEnglishUsWindowsCeSpeechRecognizer);
            }
        }//........
        /// <summary>
        /// Immutable pair of a required SKU and a display string; one instance per slot in
        /// s_FeatureInfo.
        /// </summary>
        class FeatureInfoEntry_t
        {
            private Sku_t m_Sku;
            private string m_String;
            //........
            public FeatureInfoEntry_t(Sku_t.Id_t SkuId, string String)
            {
                // Builds its own Sku_t from the id, so a table entry does not depend on any Sku_t
                // object supplied by a caller.
                m_Sku = new Sku_t(SkuId);
                m_String = String;
            }//........
            public Sku_t Sku
            {
                get
                {
                    return m_Sku;
                }
            }
            //........
            public string String
            {
                get
                {
                    return m_String;
                }
            }
        }//======== End of FeatureInfoEntry_t Class =========
    }//=========== End of Feature_t Class ===============
}
