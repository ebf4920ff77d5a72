/*
 * Declares the contract for turning SQL text into an IQueryDefinition.
 */
namespace JalvoVan.Std.Foundation.DataProvider.Language
{
    public interface IParser
    {
        IQueryDefinition GetQueryDefinition(string sql);
    }
}
