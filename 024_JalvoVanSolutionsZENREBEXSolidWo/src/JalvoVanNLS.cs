/*
 * Resolves localized control captions, hints and error messages through Translator lookups, and
 * falls back to caller-supplied defaults when a lookup returns an empty string. The constructors
 * fix a language, taken from the session or from the registry, and initialise the shared
 * mTranslator, which GetControlText and the short-id GetErrorMessage use. The caption overloads
 * all funnel into GetValue. The six-argument GetValue and the string-id GetErrorMessage build a
 * new Translator on every call and read the registry language each time. Keys are built from names
 * or ids in a fixed form before lookup, and ampersands are stripped from caption and control-text
 * results.
 */
using System;
using JalvoVan.Std.Nls;
using System.Windows.Forms;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Solutions.ZENREBEX.SolidWorks
{
    public class JalvoVanNLS
    {
        #region members

        /// <summary>
        /// Suffixes appended to upper-cased control names in GetControlText, so "okButton" becomes
        /// "OKBUTTON.Hint".
        /// </summary>
        private const string CONTROL_HINT = ".Hint";
        private const string CONTROL_CAPTION = ".Caption";
        /// <summary>
        /// Suffix that GetCaption passes to GetValue as the needed value; its text is the same as
        /// CONTROL_CAPTION.
        /// </summary>
        private const string Caption = ".Caption";
        private const string errorLetter = "e";          // error id must start with "e" by standard
        private const string NLSNameSpace = "jalvovan.std.NLS.";
        /// <summary>
        /// Version string passed with every Translator lookup.
        /// </summary>
        private const string languageVersion = "1.0";
        private const string errorAppendixID = "Errors";
        private const string controlAppendixID = "Controls";
        /// <summary>
        /// Expands to "jalvovan.std.NLS.Errors.Common"; the ZENREBEX variants differ only in the
        /// last segment.
        /// </summary>
        public const string errorNameSpace = NLSNameSpace + "Errors." + "Common";
        public const string controlNameSpace = NLSNameSpace + "Controls";
        public const string ZENREBEXErrorNameSpace = NLSNameSpace + "Errors." + "ZENREBEX";
        public const string ZENREBEXControlNameSpace = NLSNameSpace + "Controls." + "ZENREBEX";
        /// <summary>
        /// Custom numeric format: "\\e" emits a literal e and "00000" pads to five digits, so 42
        /// formats as "e00042", the same shape the string-id GetErrorMessage builds.
        /// </summary>
        public const string STD_ERROR_CODE_FORMAT = "\\e00000";

        protected string mDefaultLanguage;
        /// <summary>
        /// Shared translator, initialised once by the constructors with mDefaultLanguage.
        /// </summary>
        protected Translator mTranslator;

        #endregion

        #region creator

        public JalvoVanNLS()
        {
            // Without a session the language comes from the registry, or is "en" if it is not set
            // there.
            mDefaultLanguage = GetDefaultLanguage();
            InitTranslator(mDefaultLanguage);
        }
        public JalvoVanNLS(ISmSession smSession)
        {
            mDefaultLanguage = smSession.DefaultLanguage;
            InitTranslator(mDefaultLanguage);
        }


        #endregion

        #region protected 
        /// <summary>
        /// Replaces mTranslator; each constructor calls this after setting mDefaultLanguage.
        /// </summary>
        protected void InitTranslator(string languageId)
        {
            mTranslator = new Translator();
            mTranslator.Init(languageId);
        }
        #endregion

        #region public

        public string GetButtonCaption(string buttonCaption, string defaultCaption)
        {
            return GetButtonCaption(controlNameSpace, buttonCaption, defaultCaption);
        }

        public string GetButtonCaption(string namespaceUri, string buttonCaption, string defaultCaption)
        {
            return GetButtonCaption(namespaceUri, buttonCaption, defaultCaption, controlAppendixID);
        }

        public string GetButtonCaption(string namespaceUri, string ButtonCaption, string defaultCaption,
                                        string appendixID)
        {
            // Button keys carry the "BTN" prefix; see GetValue for how the key is built.
            return GetCaption("BTN", namespaceUri, ButtonCaption, defaultCaption, appendixID);
        }

        public string GetLabelCaption(string labelCaption, string defaultCaption)
        {
            return GetLabelCaption(controlNameSpace, labelCaption, defaultCaption);
        }

        public string GetLabelCaption(string namespaceUri, string labelCaption, string defaultCaption)
        {
            return GetLabelCaption(namespaceUri, labelCaption, defaultCaption, controlAppendixID);
        }

        public string GetLabelCaption(string namespaceUri, string labelCaption, string defaultCaption, string appendixID)
        {
            return GetCaption("LBL", namespaceUri, labelCaption, defaultCaption, appendixID);
        }

        //Contol Caption
        public string GetCaption(string XMLNodePrefix, string buttonCaption, string defaultCaption)
        {
            // Passes the control namespace first because the four-argument overload takes the
            // namespace before the prefix.
            return GetCaption(controlNameSpace, XMLNodePrefix, buttonCaption, defaultCaption);
        }

        public string GetCaption(string namespaceUri, string XMLNodePrefix, string controlCaption, string defaultCaption)
        {
            // The five-argument overload takes the prefix first, so the arguments are reordered
            // here.
            return GetCaption(XMLNodePrefix, namespaceUri, controlCaption, defaultCaption, controlAppendixID);
        }

        public string GetCaption(string XMLNodePrefix, string namespaceUri, string controlCaption, string defaultCaption,
                                 string appendixID)
        {
            return GetValue(XMLNodePrefix, namespaceUri, controlCaption, defaultCaption, appendixID, Caption);
        }

        public string GetValue(string controlPrefix, string namespaceUri, string controlCaption, string defaultCaption,
                              string appendixID, string neededValue)
        {
            // The language is read from the registry on each call rather than from
            // mDefaultLanguage, so an instance built from a session still looks up captions in the
            // registry language here.
            return GetValue(controlPrefix, namespaceUri, controlCaption, defaultCaption, appendixID, neededValue, GetDefaultLanguage());
        }

        public string GetValue(string controlPrefix, string namespaceUri, string controlCaption, string defaultCaption,
                              string appendixID, string neededValue, string languageID)
        {
            // An empty caption name returns an empty string without any lookup.
            if (controlCaption != String.Empty)
            {
                // The key is upper-cased, then prefixed and suffixed only when those parts are
                // missing: "okButton" with "BTN" and ".Caption" gives "BTNOKBUTTON.Caption", while
                // "btnOk" gives "BTNOK.Caption". The prefix test is case-sensitive against the
                // upper-cased key.
                string key = controlCaption.ToUpper();
                if (!key.StartsWith(controlPrefix))
                {
                    key = controlPrefix + key;
                }
                if (!key.EndsWith(neededValue))
                {
                    key = key + neededValue;
                }

                // A new Translator per call lets the requested language differ from mTranslator's.
                Translator translator = new Translator();
                translator.Init(languageID);
                String caption = translator.GetMessage(namespaceUri, key, appendixID, languageVersion);
                // An empty lookup result falls back to the default caption; both results go
                // through ampersand removal.
                if (caption == String.Empty)
                {
                    return RemoveUmpercent(defaultCaption);
                }
                return RemoveUmpercent(caption);
            }
            return String.Empty;
        }

        public string GetControlHint(string namespaceUri, string controlName, string defaultValue)
        {
            return GetControlText(namespaceUri, controlName, defaultValue, CONTROL_HINT);
        }

        public string GetControlCaption(string namespaceUri, string controlName, string defaultValue)
        {
            return GetControlText(namespaceUri, controlName, defaultValue, CONTROL_CAPTION);
        }

        protected string GetControlText(string namespaceUri, string controlName, string defaultValue, string textType)
        {
            // No prefix is added here, unlike in GetValue: "okButton" with ".Hint" looks up
            // "OKBUTTON.Hint" in the Controls appendix through mTranslator.
            string key = controlName.ToUpper() + textType;
            string value = mTranslator.GetMessage(namespaceUri, key, ControlAppendixID, languageVersion);
            if (value.Length > 0)
            {
                // Ampersands are removed from both the translated and the default text.
                return value.Replace("&", string.Empty);
            }
            else
            {
                return defaultValue.Replace("&", string.Empty);
            }
        }

        //Error Message
        public string GetErrorMessage(string errorID, string defaultErrorMessage, object[] parameters)
        {
            return GetErrorMessage(errorNameSpace, errorID, defaultErrorMessage, parameters);
        }

        public string GetErrorMessage(string namespaceUri, string errorID, string defaultErrorMessage,
                                      object[] parameters)
        {
            return GetErrorMessage(namespaceUri, errorID, defaultErrorMessage, errorAppendixID, parameters);
        }

        public string GetErrorMessage(string namespaceUri, string errorID, string defaultErrorMessage, string errorAppendix, object[] parameters)
        {
            if (errorID != String.Empty)
            {
                // Ids shorter than five characters are left-padded with zeros before the "e" is
                // added, so "42" becomes "00042" and then "e00042"; longer ids are not trimmed.
                while (errorID.Length < 5)
                {
                    errorID = "0" + errorID;
                }
                if (!errorID.StartsWith(errorLetter))
                {
                    errorID = errorLetter + errorID;
                }
                // A null argument list is replaced by an empty array before it is passed to
                // FormatMessage.
                if (parameters == null)
                {
                    parameters = new object[0];
                }

                // Uses a fresh Translator with the registry language, not mTranslator.
                Translator translator = new Translator();
                translator.Init(GetDefaultLanguage());
                string errorMessage = translator.FormatMessage(namespaceUri, errorID, errorAppendix, languageVersion, parameters);
                if (errorMessage == String.Empty)
                {
                    // The default message is returned as is, without being formatted with the
                    // parameters, unlike in the short-id overload.
                    return defaultErrorMessage;
                }
                return errorMessage;
            }
            return String.Empty;
        }

        public string GetErrorMessage(string namespaceUri, short errorId, string defaultErrorMessage, params object[] parameters)
        {
            // Formats the short id to the "e00000" form, for example 7 to "e00007".
            string strErrorId = errorId.ToString(STD_ERROR_CODE_FORMAT);
            if (parameters == null)
            {
                parameters = new object[0];
            }
            // Looks up in the constructor's language through mTranslator, always in the Errors
            // appendix.
            string errMessage = mTranslator.FormatMessage(namespaceUri, strErrorId, errorAppendixID, 
                                                            languageVersion, parameters);
            if (errMessage == string.Empty)
            {
                // The fallback goes through string.Format with the same parameters, so
                // placeholders such as {0} in the default are filled; a placeholder index beyond
                // the supplied arguments makes string.Format throw FormatException.
                errMessage = string.Format(defaultErrorMessage, parameters);
            }

            return errMessage;
        }
        #endregion

        #region get/set
        public string ControlNameSpace
        {
            get { return controlNameSpace; }
        }

        public string ErrorNameSpace
        {
            get { return errorNameSpace; }
        }

        public string LanguageVersion
        {
            get { return languageVersion; }
        }

        public string ControlCaption
        {
            get { return CONTROL_CAPTION; }
        }

        public string ErrorLetter
        {
            get { return errorLetter; }
        }

        public string ErrorAppendixID
        {
            get { return errorAppendixID; }
        }

        public string ControlAppendixID
        {
            get { return controlAppendixID; }
        }

        #endregion

        #region private

        /// <summary>
        /// Exposes the constructor's language, which drives mTranslator but not the lookups that
        /// read the registry on each call.
        /// </summary>
        public string LanguageId
        {
            get { return mDefaultLanguage; }
        }

        /// <summary>
        /// Removes every ampersand, the Windows Forms access-key marker, so "&amp;Save" becomes
        /// "Save"; a doubled "&amp;&amp;" is removed entirely as well.
        /// </summary>
        private string RemoveUmpercent(string message)
        {
            return message.Replace(@"&", @"");
        }

        private string GetDefaultLanguage()
        {
            // Reads "DefaultLanguage" from the About Info key under LocalMachine; if the key or
            // the value is absent, the result is "en".
            Microsoft.Win32.RegistryKey aboutInfoRegistry = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\JalvoVan\JalvoVan\About Info");

            if (aboutInfoRegistry != null)
            {
                object languageValue = aboutInfoRegistry.GetValue("DefaultLanguage");
                // A value of any registry type is converted with ToString.
                string defaultLanguage = languageValue == null ? null : languageValue.ToString();
                if (defaultLanguage == null) { return "en"; }
                else { return defaultLanguage; }
            }
            return "en";
        }
        #endregion

    }
}
