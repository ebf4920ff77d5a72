using System;

namespace JalvoVan.Std.Bom.Exceptions
{
	/// <summary>
	/// Base exception for all the BOM exceptions.
	/// </summary>
	public class BomException : Exception
	{

		#region Constructors
		/// <summary>
		/// Text-only forms leave MessageId at its default, so displayers show Message.
		/// </summary>
		public BomException(string errorMessage) : base(errorMessage)
		{
		}

		public BomException(string errorMessage, Exception innerException) : base(errorMessage,innerException)
		{
			
		}

		/// <summary>
		/// Constructs a Bom exception according to the string representation of the <c>BomMessage.Message</c>
		/// property of the parameter given (to enable localization)
		/// </summary>
		/// <param name="messageId">The error BOM message.</param>
		public BomException(BomMessage messageId) : this(messageId,null)
		{

		}

		/// <summary>
		/// Constructs a Bom exception according to the string representation of the <c>BomMessage.Message</c>
		/// property of the parameter given.
        /// The <c>string.format</c> method is invoked with <c>arguments</c> on the message to format it.
        /// To enable localization the message will be taken from the resource manager (localized message resource).
		/// </summary>
		/// <param name="messageId">The error Bom message.</param>
		/// <param name="arguments">The arguments passed to the BomMessage.Message string.</param>		
		public BomException(BomMessage messageId, params object[] arguments) : base(string.Empty)
		{
			this.messageId = messageId;
			// A null argument array leaves Arguments null, not empty; a given array is copied so
			// later caller changes do not affect it.
			if (arguments != null)
				this.arguments = (object[])arguments.Clone();
		}
		#endregion

		#region Public Properties
		public BomMessage MessageId
		{
			get { return messageId; }
		}

		public object[] Arguments
		{
			get { return arguments; }
		}

		#endregion

		/// <summary>
		/// Lets a handler change the message id after construction.
		/// </summary>
		public void SetMessageId(BomMessage messageId)
		{
			this.messageId = messageId;
		}

		#region Private Members
		private object[] arguments;
		private BomMessage messageId;
		#endregion
	}
}
