/*
 * Builds parsers from the two factories it receives at construction, a query definition factory
 * and an exception factory. Every parser it creates is a SmartQLParser that gets both of them.
 */
using Jalvovan.Std.Foundation.DataProvider;
using Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition;
using JalvoVan.Std.Foundation.DataProvider.Interfaces;
using JalvoVan.Std.Foundation.Logger;

namespace Jalvovan.Std.Foundation.DataProvider.Language
{
	/// <summary>
	/// A Factory to create a parser
	/// </summary>
	public class ParserFactory: IParserFactory
	{
		private IExceptionFactory m_exceptionFactory;
		private IQueryDefinitionFactory m_queryDefinitionFactory;

		public ParserFactory(IQueryDefinitionFactory queryDefinitionFactory, IExceptionFactory exceptionFactory)
		{
			m_queryDefinitionFactory = queryDefinitionFactory;
			m_exceptionFactory = exceptionFactory;
		}

		/// <summary>
		/// Each call returns a new parser, and all of them share the same two factory instances
		/// held by this object.
		/// </summary>
		public IParser CreateParser()
		{
			return new SmartQLParser(m_queryDefinitionFactory, m_exceptionFactory);
		}
	}
}
