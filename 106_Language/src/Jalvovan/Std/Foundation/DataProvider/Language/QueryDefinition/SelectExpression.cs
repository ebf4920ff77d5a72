/*
 * Wraps one expression for the select list together with an optional alias. The expression must be
 * non-null, while the alias is stored unchecked and stays null until it is set.
 */
using Jalvovan.Std.Foundation.DataProvider;
using JalvoVan.Std.Foundation.DataProvider.Interfaces;
using JalvoVan.Std.Foundation.Logger;
using Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition;
namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class SelectExpression : ISelectExpression
	{
		private string alias;
		private IExpression expression;
		private IExceptionFactory exceptionFactory;

		public SelectExpression(IExpression expression, IExceptionFactory factory)
		{
			// The factory is stored before Expression, because that setter throws through it on
			// null.
			exceptionFactory = factory;
			Expression = expression;
		}

		public string Alias
		{
			get
			{
				return alias;
			}
			set
			{
				// No validation is done here, so null and "" are both stored as given.
				alias =value;
			}
		}

		public IExpression Expression
		{
			get
			{
				return expression;
			}
			set
			{
				if ( value == null )
				{
					Logger.Log(LogTypes.Error, "Expression can't be set to null");
					throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
				}
				expression = value;
			}
		}
	}
}
