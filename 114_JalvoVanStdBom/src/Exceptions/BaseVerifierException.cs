/*
 * The base for verifier exceptions: it offers BomException's id and text constructors, plus
 * overloads that put a default message first in the arguments.
 */
namespace JalvoVan.Std.Bom.Exceptions
{
	/// <summary>
	/// class represets an exception thrown by BOM verifier
	/// </summary>
	public class BaseVerifierException : BomException
	{
		public BaseVerifierException(BomMessage messageId)
			: base(messageId)
		{}

		public BaseVerifierException(BomMessage messageId, params object[] arguments )
			: base(messageId, arguments)
		{}

		public BaseVerifierException(string errorMessage) : base(errorMessage)
		{
		}


		/// <summary>
		/// The params array is nested as one element, so Arguments has two items. For example, (id,
		/// "x", 1, 2) gives {"x", {1, 2}}.
		/// </summary>
		public BaseVerifierException(BomMessage messageId, string defaultMessage, params object[] arguments)
			: base(messageId, new object[]{defaultMessage, arguments})
		{
		}

		public BaseVerifierException(BomMessage messageId, string defaultMessage)
			: base(messageId, new object[]{defaultMessage})
		{
		}

	}
}
