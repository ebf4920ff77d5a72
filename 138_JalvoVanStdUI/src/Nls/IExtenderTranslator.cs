using System.Windows.Forms;

namespace JalvoVan.Std.UI.Nls
{
	/// <summary>
	/// Summary description for IExtenderTranslator.
	/// </summary>
	public interface IExtenderTranslator
	{
		/// <summary>
		/// Gets the translated message format, by specified message id/.
		/// </summary>
		/// <param name="messageId"> The message id.</param>
		/// <param name="arguments"> The arguments.</param>
		/// <returns>The translated message format.</returns>
		string GetMessageFormat(string messageId, params object [] arguments);

		/// <summary>
		/// Gets the translated message by specified message id.
		/// </summary>
		/// <param name="messageId"> The message id.</param>
		/// <returns>The translated message.</returns>
		string GetMessage (string messageId);
	}
}
