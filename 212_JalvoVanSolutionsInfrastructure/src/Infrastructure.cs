// The solutions infrastructure: what the report entries, data sources and starters of 063/104 use.
using System;
using JalvoVan.Std.Nls;

namespace JalvoVan.Solutions.Infrastructure
{
    /// <summary>Field names of the admin and user setting records and the item id attribute.</summary>
    public class Globals
    {
        public const string VBS_ID = "TDMX_ID";
        public const string VBS_SUBJECT = "SUBJECT";
        public const string VBS_VALUE_1 = "VALUE_1";
        public const string VBS_VALUE_2 = "VALUE_2";
        public const string VBS_VALUE_3 = "VALUE_3";
        public const string VBS_VALUE_4 = "VALUE_4";
        public const string VBS_LONG_VALUE = "LONG_VALUE";
    }

    /// <summary>Marks a report whose admin settings are checked before it runs.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ValidateAdminSettingAttribute : Attribute { }

    /// <summary>
    /// Captions of controls from the NLS repository: the key (control prefix and name, e.g.
    /// "CHKECRINFORMATIONREPORT.GENERAL") in the namespace and appendix given, in the language
    /// given; the default text where the repository has none.
    /// </summary>
    public class SmTranslator
    {
        public const string NlsVersion = "1.0";

        public string GetCaption(string sPrefix, string sNameSpace, string sKey, string sDefault, string sAppendix, string sLanguageId)
        {
            if (string.IsNullOrEmpty(sKey)) return sDefault;
            Translator oTranslator = new Translator();
            oTranslator.Init(string.IsNullOrEmpty(sLanguageId) ? "en" : sLanguageId);
            string sCaption = oTranslator.GetMessage(sNameSpace, sKey, sAppendix, NlsVersion);
            return string.IsNullOrEmpty(sCaption) ? sDefault : sCaption;
        }
    }
}
