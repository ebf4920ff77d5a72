/*
 * Wraps a nested query definition used as a table source, with an optional alias. The Query setter
 * rejects null through the injected factory, so the constructor stores the factory before
 * assigning Query.
 */
using JalvoVan.Std.Foundation.Logger;

namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class SubSelectTable : ISubSelectTable
	{
		private string alias;
		private IQueryDefinition query;
		private IExceptionFactory exceptionFactory;

		public SubSelectTable(IQueryDefinition query,IExceptionFactory factory)
		{
			this.exceptionFactory = factory;
			this.Query = query;
		}

		public string Alias
		{
			get
			{
				return alias;
			}
			set
			{
				// The alias is not validated and may stay null.
				this.alias = value;
			}
		}

		public IQueryDefinition Query
		{
			get
			{
				return query;
			}
			set
			{
				if (value == null) 
				{
					Logger.Log(LogTypes.Error,"Query can't be set to null");
					throw this.exceptionFactory.CreateException(ResId.E_VALUE_SET_NULL);
				}
				this.query = value;
			}
		}
	}
}
