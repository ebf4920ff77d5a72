/*
 * Combines a left and a right expression with an ExpressionOperator. Both operands must be
 * non-null, and each setter logs and throws ErrUnexpectedNullObject through the given factory. The
 * operator is stored without a check. This is one of the three expression kinds that
 * GroupBySection accepts.
 */
using Jalvovan.Std.Foundation.DataProvider;
using JalvoVan.Std.Foundation.DataProvider.Interfaces;
using JalvoVan.Std.Foundation.Logger;
using Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition;
namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class OperatorExpression : IOperatorExpression
	{
		private ExpressionOperator eOperator;
		private IExpression left;
		private IExpression right;
		private IExceptionFactory exceptionFactory;

		public OperatorExpression(IExpression left, ExpressionOperator expressionOperator, IExpression right, IExceptionFactory factory)
		{
			// The factory is assigned first because the operand setters that follow throw through
			// it.
			exceptionFactory = factory;
			Left = left;
			Operator = expressionOperator;
			Right = right;
		}

		public IExpression Left
		{
			get
			{
				return left;
			}
			set
			{
				if ( value == null )
				{
					Logger.Log(LogTypes.Error, "Left (expression) can't be set to null");
					throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
				}
				left = value;
			}
		}

		public ExpressionOperator Operator
		{
			get
			{
				return eOperator;
			}
			set
			{
				// Any ExpressionOperator value is accepted, including cast integers that are not
				// named members.
				eOperator = value;
			}
		}

		public IExpression Right
		{
			get
			{
				return right;
			}
			set
			{
				if ( value == null )
				{
					Logger.Log(LogTypes.Error, "Right (expression) can't be set to null");
					throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
				}
				right = value;
			}
		}

	}
}
