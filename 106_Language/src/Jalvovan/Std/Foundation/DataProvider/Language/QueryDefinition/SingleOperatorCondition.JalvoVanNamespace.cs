/*
 * Applies a single operator to one expression, which may be neither null nor a constant. The
 * constructor sets the factory before Left so the setter can throw through it.
 */
using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class SingleOperatorCondition : ISingleOperatorCondition
	{
		
		private IExpression left;
		private ConditionSingleOperator csOperator;
		private IExceptionFactory exceptionFactory;
		
		public SingleOperatorCondition(IExpression left, ConditionSingleOperator singleOperator, IExceptionFactory factory)
		{
			this.exceptionFactory = factory;
			this.Left = left;
			this.Operator = singleOperator;
		}

		#region ISingleOperatorCondition Members

		public IExpression Left {
			get {
				return left;
			}
			set {
				if (value == null) {
					Logger.Logger.Log(LogTypes.Error, "Left (expression) can't be set to null");
					throw this.exceptionFactory.CreateException(DataProviderExceptionsReasons.ArgumentOutOfRange);
				}
				// A constant left side is refused with a WrongArgumentType exception that carries
				// the actual type and a description of what is accepted.
				if (value is IConstExpression) {
					Logger.Logger.Log(LogTypes.Error, "Left (expression) can't be set to a const expression");
					throw this.exceptionFactory.CreateException(DataProviderExceptionsReasons.WrongArgumentType, value.GetType(), "Any IExpression other than IConstExpression");
				}
				left = value;
			}
		}

		public ConditionSingleOperator Operator {
			get {
				return csOperator;
			}
			set {
				// Stored without checks.
				csOperator = value;
			}
		}
		#endregion
	}
}
