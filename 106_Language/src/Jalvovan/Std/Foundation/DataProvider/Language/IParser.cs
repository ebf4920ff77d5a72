/*
 * Declares the contract for a parser that turns an SQL string into an IQueryDefinition.
 */
using Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition;
using JalvoVan.Std.Foundation.Logger;

namespace Jalvovan.Std.Foundation.DataProvider.Language
{
	/// <summary>
	/// IParser
	/// </summary>
	public interface IParser
	{
		IQueryDefinition GetQueryDefinition(string sql);
	}
}
