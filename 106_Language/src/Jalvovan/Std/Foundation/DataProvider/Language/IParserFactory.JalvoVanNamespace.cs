/*
 * Declares a contract for obtaining IParser objects that turn SQL into query definitions.
 */
namespace JalvoVan.Std.Foundation.DataProvider.Language
{
    public interface IParserFactory
    {
        IParser CreateParser();
    }
}
