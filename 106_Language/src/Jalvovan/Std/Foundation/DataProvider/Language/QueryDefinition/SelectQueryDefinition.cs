/*
 * Holds the parts of one select query: a required select section and table section, plus optional
 * where, group by, having and order by parts and a Top value. Only Select and From are
 * null-checked, and Having also depends on GroupBy being set first. The setters log and throw
 * through the injected exception factory.
 */
using System;
using Jalvovan.Std.Foundation.DataProvider;
using JalvoVan.Std.Foundation.DataProvider.Interfaces;
using JalvoVan.Std.Foundation.Logger;
using Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition;
namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class SelectQueryDefinition : ISelectQueryDefinition
	{
		private ISelectSection select;
		private ITablesSection from;
		private ICondition where;
		private IGroupBySection groupBy;
		private ICondition having;
		private Int32 top;
		private ISortSection orderBy;
		private IExceptionFactory exceptionFactory;

		public SelectQueryDefinition(ISelectSection select, ITablesSection from, IExceptionFactory factory)
		{
			exceptionFactory = factory;
			Select = select;
			From = from;
			// -1 is the initial Top value. QueryDefinitionFactory's longer overload overwrites it
			// with whatever top it receives.
			Top = -1;
		}

		public ISelectSection Select
		{
			get
			{
				return select;
			}
			set
			{
				if ( value == null )
				{
					Logger.Log(LogTypes.Error, "Select can't be set to null");
					throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
				}
				select = value;
			}
		}

		public ITablesSection From
		{
			get
			{
				return from;
			}
			set
			{
				if ( value == null )
				{
					Logger.Log(LogTypes.Error, "From can't be set to null");
					throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
				}
				from = value;
			}
		}

		public ICondition Where
		{
			get
			{
				return where;
			}
			set
			{
				where = value;
			}
		}

		public IGroupBySection GroupBy
		{
			get
			{
				return groupBy;
			}
			set
			{
				groupBy = value;
			}
		}

		public ICondition Having
		{
			get
			{
				return having;
			}
			set
			{
				// Call order matters: GroupBy must be set before a non-null Having. Assigning null
				// to Having is accepted at any time.
				if ( value != null && groupBy == null)
				{
					Logger.Log(LogTypes.Error, "Having can't be set if GroupBy is set to null");
					throw exceptionFactory.CreateException(
						(int)JalvoVanExceptionNumbers.ErrInvalidParameter,value.GetType());
				}
				having = value;
			}
		}

		public Int32 Top
		{
			get
			{
				return top;
			}
			set
			{
				// Any integer is accepted, including negative values.
				top = value;
			}
		}

		public ISortSection OrderBy
		{
			get
			{
				return orderBy;
			}
			set
			{
				// Null is accepted here, unlike Select and From.
				orderBy = value;
			}
		}

	}
}
