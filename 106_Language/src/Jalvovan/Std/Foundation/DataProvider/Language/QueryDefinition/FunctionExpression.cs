/*
 * Describes a function call as a name plus an argument list. Both setters reject bad input by
 * logging and throwing ErrUnexpectedNullObject, and the constructor goes through them.
 */
using Jalvovan.Std.Foundation.DataProvider;
using JalvoVan.Std.Foundation.DataProvider.Interfaces;
using Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition;
using JalvoVan.Std.Foundation.Logger;
namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class FunctionExpression : IFunctionExpression
	{
		private string name;
		private IExpressions arguments;
		private IExceptionFactory exceptionFactory;

		public FunctionExpression(string functionName, IExpressions arguments, IExceptionFactory factory)
		{
			// The factory must be stored before the setters run, because they use it to throw.
			exceptionFactory = factory;
			FunctionName = functionName;
			Arguments = arguments;
		}
			
		public string FunctionName
		{
			get
			{
				return name;
			}
			set
			{
				// Only null and "" are refused, so a name such as " " still passes.
				if ( value == null || value == "" )
				{
					Logger.Log(LogTypes.Error, "Setting a function name with null or empty string is forbidden");
					throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
				}
				name = value;
			}
		}

		public IExpressions Arguments
		{
			get
			{
				return arguments;
			}
			set
			{
				// An empty argument list is accepted, and only a null list is refused.
				if ( value == null )
				{
					Logger.Log(LogTypes.Error, "Setting Arguments to null is forbidden");
					throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
				}
				arguments = value;
			}
		}

	}
}
