/*
 * Checks how SmException builds its message from language resource files written into a temporary
 * configuration folder. The constructor stores English texts for e100 and e101, a French text only
 * for e100, and a user preference choosing French. This lets the tests see translation, fallback
 * to English and an unknown code. ExceptionHandler.MechanismEnabled is a static switch between
 * plain and markup messages, so each test sets it and Dispose turns it off again.
 */
using System;
using Enterprise.Tests.Part073;
using JalvoVan.Std.ErrorHandling;
using Xunit;

namespace Enterprise.Tests.Part054
{
    public class SmExceptionTests : IDisposable
    {
        private const string Errors = "JalvoVan.Std.Nls.Errors.Common";
        private readonly ConfigurationFolder folder = new ConfigurationFolder();

        public SmExceptionTests()
        {
            // e101 exists only in English, so with French chosen its text has to come from this
            // fallback.
            folder.SetNls("en", Errors, "Errors", "<item ID=\"e100\"><messageText>File {0} was not found</messageText></item><item ID=\"e101\"><messageText>Access denied</messageText></item>");
            folder.SetNls("fr", Errors, "Errors", "<item ID=\"e100\"><messageText>Fichier {0} introuvable</messageText></item>");
            folder.SetData("User", "jalvovan.std.legacyPreferences.config", "<Options.DefaultLanguage>fr</Options.DefaultLanguage>");
        }

        public void Dispose()
        {
            ExceptionHandler.MechanismEnabled = false;
            folder.Dispose();
        }

        [Fact]
        public void PlainMessageIsTranslatedIntoTheConfiguredLanguageWithEnglishFallback()
        {
            ExceptionHandler.MechanismEnabled = false;
            Assert.Equal("Fichier a.txt introuvable;", new SmException("e100", new object[] { "a.txt" }).Message);
            // Each entry ends with a semicolon, and the inner exception's text comes first:
            // "Fichier a.txt introuvable;Access denied;".
            Assert.Equal("Fichier a.txt introuvable;Access denied;", new SmException("e101", new SmException("e100", new object[] { "a.txt" })).Message);
            // An unknown code gives a not-found message naming the resource and the code.
            Assert.Equal("Error message was not found (" + Errors + ":e999);", new SmException("e999").Message);
        }

        [Fact]
        public void MarkupMessageCarriesCodeTextStackAndParameters()
        {
            ExceptionHandler.MechanismEnabled = true;
            string message = new SmException("e100", new object[] { "a.txt" }).Message;
            Assert.StartsWith("<jalvoVanError><errorCode>" + Errors + ":e100</errorCode><errorMessage>Fichier a.txt introuvable</errorMessage><stackTrace>", message);
            Assert.EndsWith("</stackTrace><parameters><parameter>a.txt</parameter></parameters></jalvoVanError>", message);

            // In markup the inner error is written first and the outer follows as a second
            // element. e999 has no text, so its errorMessage element is empty.
            SmException outer = new SmException("e999", new SmException("e101"));
            Assert.StartsWith("<jalvoVanError><errorCode>" + Errors + ":e101</errorCode><errorMessage>Access denied</errorMessage>", outer.Message);
            Assert.Contains("</jalvoVanError><jalvoVanError><errorCode>" + Errors + ":e999</errorCode><errorMessage></errorMessage>", outer.Message);
        }
    }
}
