/*
 * Represents a named function call with its argument list, refusing a null or empty name and a
 * null argument collection. The constructor stores the exception factory first and then goes
 * through the property setters, so the same checks apply at construction and on later assignment.
 */
using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class FunctionExpression : IFunctionExpression
	{

		private string name;
		private IExpressions arguments;
		private IExceptionFactory exceptionFactory;
		
		public FunctionExpression(string functionName, IExpressions arguments, IExceptionFactory factory)
		{
			this.exceptionFactory = factory;
			this.FunctionName = functionName;
			this.Arguments = arguments;			
		}

		#region IFunctionExpression Members

		public string FunctionName {
			get {
				return name;
			}
			set {
				if (value == null || value == "") {
					Logger.Logger.Log(LogTypes.Error, "Setting a function name with null or empty string is forbidden");
					throw this.exceptionFactory.CreateException(DataProviderExceptionsReasons.ArgumentOutOfRange);
				}
				name = value;
			}
		}

		public IExpressions Arguments {
			get {
				return arguments;
			}
			set {
				// An empty argument list is still accepted; only a missing collection is refused.
				if (value == null) {
					Logger.Logger.Log(LogTypes.Error, "Setting Arguments to null is forbidden");
					throw this.exceptionFactory.CreateException(DataProviderExceptionsReasons.ArgumentOutOfRange);
				}
				arguments = value;
			}
		}
		#endregion
	}
}
