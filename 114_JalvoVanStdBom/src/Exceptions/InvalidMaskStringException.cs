using System;

namespace JalvoVan.Std.Bom.Exceptions
{
	/// <summary>
	/// Exception is thrown when it encounters an invalid mask string.
	/// </summary>
	public class InvalidMaskStringException : BomException
	{

		/// <summary>
		/// Raised with a text message for a mask string that cannot be used.
		/// </summary>
		public InvalidMaskStringException(string message)
			: base(message)
		{
		}
	}
}
