using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

namespace SKUTool
{
    /// <summary>
    /// Holds the names defined by the #define lines of a platform's configuration header.
    /// </summary>
    public class CeConfigDefines_t
    {
        /// <summary>
        /// Only the names are kept; a define's value never decides whether a feature is built in.
        /// </summary>
        private Hashtable m_Defines;

        public CeConfigDefines_t()
        {
            m_Defines = new Hashtable();
        }

        /// <summary>
        /// The reader is opened without a try, so that a missing file or folder reaches
        /// FeatureRecognizer_t.FindFeatures as the exception it reports. Returns false when the
        /// file holds no #define at all, which marks it as not being a configuration header.
        /// </summary>
        public Boolean ReadDefines(String CeConfigFilePath)
        {
            StreamReader StreamReader = new StreamReader(CeConfigFilePath);
            try
            {
                while (true)
                {
                    String Line = StreamReader.ReadLine();
                    if (Line == null)
                    {
                        break;
                    }
                    // "#define NAME" with or without a value; blanks may stand around the '#'.
                    Match Match = Regex.Match(Line, @"^\s*#\s*define\s+(\w+)");
                    if (Match.Success)
                    {
                        m_Defines[Match.Groups[1].Value] = true;
                    }
                }
            }
            finally
            {
                StreamReader.Close();
            }
            return m_Defines.Count > 0;
        }

        /// <summary>
        /// The match is exact and case-sensitive, as the C preprocessor compares names.
        /// </summary>
        public Boolean IsPresent(String Define)
        {
            return m_Defines.ContainsKey(Define);
        }
    }
}
