/*
 * Contract for turning a numeric error code, optionally with arguments, into text.
 */
namespace JalvoVan.Std.Bom.JalvoVan.Interfaces
{
    public interface IBomNlsErrorsTranslator
    {
        string Translate(int errorCode, params object[] arguments);

        string Translate(int errorCode);
    }
}
