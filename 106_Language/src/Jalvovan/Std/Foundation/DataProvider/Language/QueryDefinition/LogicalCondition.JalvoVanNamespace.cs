/*
 * Joins two conditions with a logical operator into one node, and both sides must be non-null. The
 * constructor sets the factory, then Left, Operator and Right through their setters, so a null
 * side fails before the object is returned.
 */
using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class LogicalCondition : ILogicalCondition
	{

		private LogicalOperator lOperator;
		private ICondition left;
		private ICondition right;
		private IExceptionFactory exceptionFactory;
		
		public LogicalCondition(ICondition left, LogicalOperator logicalOperator, ICondition right, IExceptionFactory factory)
		{
			this.exceptionFactory = factory;
			this.Left = left;
			this.Operator = logicalOperator;
			this.Right = right;
		}

		#region ILogicalCondition Members

		public ICondition Left {
			get {
				return left;
			}
			set {
				if (value == null) {
					Logger.Logger.Log(LogTypes.Error, "Left (condition) can't be set to null");
					throw this.exceptionFactory.CreateException(DataProviderExceptionsReasons.ArgumentOutOfRange);
				}
				left = value;
			}
		}

		public LogicalOperator Operator {
			get {
				return lOperator;
			}
			set {
				// Any LogicalOperator value is stored unchecked, including one outside the named
				// members.
				lOperator = value;
			}
		}

		public ICondition Right {
			get {
				return right;
			}
			set {
				if (value == null) {
					Logger.Logger.Log(LogTypes.Error, "Right (condition) can't be set to null");
					throw this.exceptionFactory.CreateException(DataProviderExceptionsReasons.ArgumentOutOfRange);
				}
				right = value;
			}
		}
		#endregion
	}
}
