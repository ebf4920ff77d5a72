/*
 * Concrete CompilerException for frontend errors, built from a message with an optional cause; it
 * adds no state.
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend
{
	public class FrontendException : CompilerException
	{
		public FrontendException(string message) : base(message)
		{
		}

		public FrontendException(string message, global::java.lang.Throwable cause) : base(message, cause)
		{
		}
	}
}
