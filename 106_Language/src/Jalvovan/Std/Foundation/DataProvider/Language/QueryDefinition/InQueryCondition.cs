/*
 * Pairs a tested expression with a nested query definition held under In. Both must be non-null.
 * The tested expression may be any kind except a constant expression, which is refused with
 * ErrParameter carrying its type and a text describing what is allowed.
 */
using Jalvovan.Std.Foundation.DataProvider;
using JalvoVan.Std.Foundation.DataProvider.Interfaces;
using JalvoVan.Std.Foundation.Logger;
using Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition;
namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
public class InQueryCondition : IInQueryCondition
	{
		private IExpression expression;
		private IQueryDefinition inQuery;
		private IExceptionFactory exceptionFactory;

		public InQueryCondition(IExpression expression, IQueryDefinition inQuery, IExceptionFactory factory)
		{
			// The factory is set before the validating setters run, so a bad constructor argument
			// throws the same way a later assignment would.
			exceptionFactory = factory;
			Expression = expression;
			In = inQuery;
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
				// This check runs after the null test. For example, a value made by
				// CreateConstExpression is rejected here, whatever the In query holds.
				if ( value is IConstExpression)
				{
					Logger.Log(LogTypes.Error, "Expression can't be set with a const expression");
					throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrParameter,value.GetType(),"Any IExpression other than IConstExpression");
				}
				expression = value;
			}
		}

		public IQueryDefinition In
		{
			get
			{
				return inQuery;
			}
			set
			{
				if ( value == null )
				{
					Logger.Log(LogTypes.Error, "In can't be set to null");
					throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
				}
				inQuery = value;
			}
		}
	}
}
