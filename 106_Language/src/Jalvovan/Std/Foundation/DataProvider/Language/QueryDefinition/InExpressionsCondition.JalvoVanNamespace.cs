/*
 * Pairs an expression with a collection of expressions it is tested against, and neither may be
 * null. The constructor assigns the exception factory before calling the setters, because the
 * setters need it to build the exception they throw.
 */
using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class InExpressionsCondition : IInExpressionsCondition
	{
		private IExpression expression;
		private IExpressions inExpressions;
		private IExceptionFactory exceptionFactory;
		
		public InExpressionsCondition(IExpression expression, IExpressions inExpressions, IExceptionFactory factory)
		{
			this.exceptionFactory = factory;
			this.Expression = expression;
			this.In = inExpressions;
		}
		#region IInExpressionsCondition Members

		public IExpression Expression {
			get {
				return expression;
			}
			set {
				if (value == null) {
					Logger.Logger.Log(LogTypes.Error, "Expression can't be set to null");
					throw this.exceptionFactory.CreateException(DataProviderExceptionsReasons.ArgumentOutOfRange);
				}
				expression = value;
			}
		}
		
		public IExpressions In {
			get {
				return inExpressions;
			}
			set {
				// Only null is refused; an empty collection passes this check.
				if (value == null) {
					Logger.Logger.Log(LogTypes.Error, "In can't be set to null");
					throw this.exceptionFactory.CreateException(DataProviderExceptionsReasons.ArgumentOutOfRange);
				}
				inExpressions = value;
			}
		}
		#endregion
	}
}
