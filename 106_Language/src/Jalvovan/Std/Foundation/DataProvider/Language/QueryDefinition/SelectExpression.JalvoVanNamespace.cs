/*
 * Wraps one selected expression with an optional alias. The expression must be non-null, which the
 * setter enforces and the constructor also goes through.
 */
using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class SelectExpression : ISelectExpression
	{
		private string alias;
		private IExpression expression;
		private IExceptionFactory exceptionFactory;

		public SelectExpression(IExpression expression, IExceptionFactory factory)
		{
			this.exceptionFactory = factory;
			this.Expression = expression;
		}

		#region ISelectExpression Members
		
		public string Alias {
			get {
				return alias;
			}
			set {
				// The alias is not checked and stays null unless set, so a null or empty alias is
				// allowed.
				alias = value;
			}
		}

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
		#endregion
	}
}
