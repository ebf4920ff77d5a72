namespace JalvoVan.Std.UI.Nls
{
	/// <summary>
	/// Summary description for IExportTranslations.
	/// </summary>
	public interface IExportTranslations
	{
		/// <summary>
		/// Adds the specified message id.
		/// </summary>
		/// <param name="messageId"> The message id.</param>
		/// <param name="messageText"> The message text.</param>
		void Add(string messageId, string messageText);

		/// <summary>
		/// Removes the specified message id.
		/// </summary>
		/// <param name="messageId"> The message id.</param>
		void Remove(string messageId);
		
		/// <summary>
		/// Removes the message at the specified index.
		/// </summary>
		/// <param name="index"> The index.</param>
		void Remove(int index);
		
		/// <summary>
		/// Gets or sets the <see cref="string"/> with the specified message id.
		/// </summary>
		string this[string messageId] {get;set;}
		
		/// <summary>
		/// Gets or sets the <see cref="string"/> at the specified index.
		/// </summary>
		string this[int index] {get;set;}
	}
}
