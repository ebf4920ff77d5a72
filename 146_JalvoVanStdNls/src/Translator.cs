/*
 * Looks up a message's messageText in the NLS repository and can format it. Init builds a
 * Repository over a new Loader for a default language, and the overloads without languageId pass
 * that default on. Repository.GetData tries the asked language and then English before an empty
 * string is returned. Init must be called before any lookup, since repository stays null until
 * then.
 */
using System;
using System.Globalization;
using System.Xml;

namespace JalvoVan.Std.Nls
{
    /// <summary>
    /// Message lookup by namespace, message ID, appendix and version.
    /// </summary>
    public interface ITranslator
    {
        string GetMessage(string nameSpace, string messageId, string appendixId, string version);
        string FormatMessage(string nameSpace, string messageId, string appendixId, string version, params object[] arguments);
    }

    /// <summary>
    /// Translates messages into the language given to Init from the NLS repository; a message that
    /// is not found gives an empty string.
    /// </summary>
    public class Translator : ITranslator
    {
        private Repository repository;

        /// <summary>
        /// Each call replaces the repository. The Loader's file cache is static, so files read by
        /// earlier loaders are still reused.
        /// </summary>
        public virtual void Init(string languageId)
        {
            repository = new Repository();
            repository.Init(new Loader(), languageId);
        }

        public virtual string GetMessage(string nameSpace, string messageId, string appendixId, string version)
        {
            return GetMessage(repository.LanguageId, nameSpace, messageId, appendixId, version);
        }

        public virtual string GetMessage(string languageId, string nameSpace, string messageId, string appendixId, string version)
        {
            XmlNode item = repository.GetData(languageId, nameSpace, messageId, appendixId, version);
            // Only the item's first messageText child element counts. An item without one gives an
            // empty string, yet MessageExists still reports it as existing.
            XmlNode text = item == null ? null : Repository.Child(item, "messageText");
            return text == null ? string.Empty : text.InnerText;
        }

        public virtual bool MessageExists(string languageId, string nameSpace, string messageId, string appendixId, string version)
        {
            return repository.GetData(languageId, nameSpace, messageId, appendixId, version) != null;
        }

        public virtual string FormatMessage(string nameSpace, string messageId, string appendixId, string version, params object[] arguments)
        {
            return FormatMessage(repository.LanguageId, nameSpace, messageId, appendixId, version, arguments);
        }

        public virtual string FormatMessage(string languageId, string nameSpace, string messageId, string appendixId, string version, params object[] arguments)
        {
            // Example: messageText "Open {0}" with argument "Part" gives "Open Part". A missing
            // message becomes the empty format string, so the arguments are dropped and the result
            // is empty.
            return string.Format(CultureInfo.CurrentCulture, GetMessage(languageId, nameSpace, messageId, appendixId, version), arguments);
        }
    }
}
