using System.Windows.Forms;

namespace JalvoVan.Std.UI.Nls
{
	/// <summary>
	/// Summary description for ITranslationProvider.
	/// </summary>
	public interface ITranslationProvider
	{
		/// <summary>
		/// Translates the specfied control.
		/// </summary>
		/// <param name="control"> The control.</param>
		/// <param name="translator"> The translator.</param>
		/// <param name="messageId"> The message id.</param>
		void Translate(object control, IExtenderTranslator translator, string messageId);

		/// <summary>
		/// Determines whether [is traverse child controls enabled] [the specified control].
		/// </summary>
		/// <param name="control"> The control.</param>
		/// <returns>
		/// 	<c>true</c> if [is traverse child controls enabled] [the specified control]; otherwise, <c>false</c>.
		/// </returns>
		bool IsTraverseChildControlsEnabled(object control);
	}
}
