/*
 * Models a condition built from one expression and a single-operand operator. The Left setter
 * rejects null, and it rejects any IConstExpression with E_WRONG_TYPE, reporting the actual type;
 * the operator is stored unchecked.
 */
using JalvoVan.Std.Foundation.Logger;

namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class SingleOperatorCondition : ISingleOperatorCondition
	{
		private IExpression left;
		private ConditionSingleOperator csOperator;
		private IExceptionFactory exceptionFactory;

		public SingleOperatorCondition(IExpression left,ConditionSingleOperator singleOperator,IExceptionFactory factory)
		{
			// The factory must be in place before Left is assigned, since the Left setter throws
			// through it.
			this.exceptionFactory = factory;
			this.Left = left;
			this.Operator = singleOperator;
		}

		public IExpression Left
		{
			get
			{
				return left;
			}
			set
			{
				if (value == null) 
				{
					Logger.Log(LogTypes.Error,"Left (expression) can't be set to null");
					throw this.exceptionFactory.CreateException(ResId.E_VALUE_SET_NULL);
				}
				// The constant-expression check runs at construction as well, so such a condition
				// cannot be built on a constant.
				if (value is IConstExpression) 
				{
					Logger.Log(LogTypes.Error,"Left (expression) can't be set to a const expression");
					throw this.exceptionFactory.CreateException(ResId.E_WRONG_TYPE,value.GetType(),"Any IExpression other than IConstExpression");
				}
				this.left = value;
			}
		}

		public ConditionSingleOperator Operator
		{
			get
			{
				return csOperator;
			}
			set
			{
				this.csOperator = value;
			}
		}

	}
}
