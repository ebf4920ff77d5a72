/*
 * Pairs a sort direction with the expression to sort on. The expression must be a function or a
 * table expression. Null is refused with ErrUnexpectedNullObject, and any other kind is refused
 * with ErrInvalidParameter carrying the rejected type.
 */
using Jalvovan.Std.Foundation.DataProvider;
using JalvoVan.Std.Foundation.DataProvider.Interfaces;
using JalvoVan.Std.Foundation.Logger;
using Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition;
namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class OrderExpression : IOrderExpression
	{
		private OrderDirection order;
		private IExpression expression;
		private IExceptionFactory exceptionFactory;

		public OrderExpression(IExpression expression, OrderDirection order, IExceptionFactory factory)
		{
			exceptionFactory = factory;
			// Expression is validated before Order is stored, so a rejected expression leaves the
			// direction unset.
			Expression = expression;
			Order = order;
		}

		public OrderDirection Order
		{
			get
			{
				return order;
			}
			set
			{
				order = value;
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
				// This rule is narrower than GroupBySection's, which also accepts operator
				// expressions. The null test must run first, because this branch calls GetType on
				// the value.
				if ( !( value is IFunctionExpression || value is ITableExpression ) )
				{
					Logger.Log(LogTypes.Error, "Expression of type {0} can't be set",value.GetType());
					throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrInvalidParameter,
						value.GetType());
				}
				expression = value;
			}
		}
	}
}
