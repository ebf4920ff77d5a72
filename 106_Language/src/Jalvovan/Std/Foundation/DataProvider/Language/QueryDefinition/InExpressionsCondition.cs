/*
 * Pairs a tested expression with a list of expressions held under In. Both are required: each
 * setter logs and throws ErrUnexpectedNullObject on null, and the constructor runs through those
 * setters.
 */
using Jalvovan.Std.Foundation.DataProvider;
using JalvoVan.Std.Foundation.DataProvider.Interfaces;
using JalvoVan.Std.Foundation.Logger;
using Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition;
namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class InExpressionsCondition : IInExpressionsCondition
	{
		private IExpression expression;
		private IExpressions inExpressions;
		private IExceptionFactory exceptionFactory;

		public InExpressionsCondition(IExpression expression, IExpressions inExpressions, IExceptionFactory factory)
		{
			// The factory is stored first because the setters called next need it to throw.
			exceptionFactory = factory;
			Expression = expression;
			In = inExpressions;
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

		public IExpressions In
		{
			get
			{
				return inExpressions;
			}
			set
			{
				// An empty list passes this check, since only null is refused. The items in the
				// list are not validated here.
				if ( value == null )
				{
					Logger.Log(LogTypes.Error, "In can't be set to null");
					throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
				}
				inExpressions = value;
			}
		}
	}
}
