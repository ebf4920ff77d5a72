/*
 * Joins a left and a right expression with a ConditionOperator into one condition node. Both
 * expressions must be non-null, and the setters log and throw ErrUnexpectedNullObject through the
 * injected factory. The operator is stored as given.
 */
using Jalvovan.Std.Foundation.DataProvider;
using JalvoVan.Std.Foundation.DataProvider.Interfaces;
using JalvoVan.Std.Foundation.Logger;
using Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition;
namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class OperatorCondition : IOperatorCondition
	{
		private ConditionOperator cOperator;
		private IExpression left;
		private IExpression right;
		private IExceptionFactory exceptionFactory;

		public OperatorCondition(IExpression left, ConditionOperator conditionOperator, IExpression right,IExceptionFactory factory)
		{
			// The factory comes first because the Left and Right setters throw through it. A null
			// left is therefore reported before the right side is looked at.
			exceptionFactory = factory;
			Left = left;
			Operator = conditionOperator;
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

		public ConditionOperator Operator
		{
			get
			{
				return cOperator;
			}
			set
			{
				// No check is made, so any ConditionOperator value is accepted, including cast
				// integers that are not named members.
				cOperator = value;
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
