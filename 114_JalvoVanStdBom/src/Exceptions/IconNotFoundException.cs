namespace JalvoVan.Std.Bom.Exceptions
{
	/// <summary>
	/// Raised when an icon cannot be loaded, optionally with arguments.
	/// </summary>
	public class IconNotFoundException : BomException
	{
	    /// <summary>
	    /// Initializes a new instance of the <see cref="JalvoVan.Std.Bom.Exceptions.IconNotFoundException"/> class.
	    /// </summary>
	    /// <param name="messageId">The exception type.</param>
	    /// <param name="arguments">The arguments.</param>
		public IconNotFoundException(BomMessage messageId, params object[] arguments) : base(messageId,arguments)
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="JalvoVan.Std.Bom.Exceptions.IconNotFoundException"/> class.
        /// </summary>
        /// <param name="messageId">The exception type.</param>
		public IconNotFoundException(BomMessage messageId) : base(messageId)
		{
		}


	}
}
