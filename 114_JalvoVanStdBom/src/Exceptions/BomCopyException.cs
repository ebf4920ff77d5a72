using System;

namespace JalvoVan.Std.Bom.Exceptions
{
	/// <summary>
	/// Exception is thrown when the copy-tools encounters an error.
	/// </summary>
	public class BomCopyException : BomException
	{
		/// <summary>
		/// Text-message form; MessageId stays at its default value.
		/// </summary>
		public BomCopyException(string errorMessage) : base(errorMessage)
		{
		}

		/// <summary>
		/// Keeps the underlying failure as the inner exception.
		/// </summary>
		public BomCopyException(string errorMessage, Exception innerException) : base (errorMessage,innerException)
		{
			
		}

		public BomCopyException(BomMessage messageID) : base(messageID)
		{
		}

		/// <summary>
		/// Arguments are cloned by the base constructor.
		/// </summary>
		public BomCopyException(BomMessage messageID, params object[] arguments) : base(messageID,arguments)
		{
		}

	}
}
