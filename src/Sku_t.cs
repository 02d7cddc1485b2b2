/*
 * Wraps a SKU identifier and turns it into display text: Core, Pro and ProPlus map to string
 * constants, and Unknown, or any other value, yields the literal "Unknown".
 */
using System;

namespace SKUTool
{
    public class Sku_t
    {
        // Members
        public enum Id_t
        {
            Unknown,
			Core,
            Pro,
            ProPlus
        }
        private Id_t m_Id;

		// Constructor
        public Sku_t(Id_t Id)
        {
            m_Id = Id;
        }

        public Id_t Id
        {
            get
            {
                return m_Id;
            }
        }

        public static string AsString(Id_t Id)
        {
            switch(Id)
            {
                case Id_t.Core: return StringConstants_t.Core;
                case Id_t.Pro: return StringConstants_t.Pro;
                case Id_t.ProPlus: return StringConstants_t.ProPlus;
                // Besides Unknown, the default branch also catches any value cast into the enum
                // outside its four named members.
                default: return "Unknown";
            }
        }

        public String String
        {
            get
            {
                return AsString(m_Id);
            }
        }
    }
}
