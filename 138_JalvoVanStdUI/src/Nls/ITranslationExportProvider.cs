using System.Windows.Forms;

namespace JalvoVan.Std.UI.Nls
{
	/// <summary>
	/// Summary description for ITranslationExportProvider.
	/// </summary>
	public interface ITranslationExportProvider
	{
		/// <summary>
		/// Gets the export translations for the specified control.
		/// </summary>
		/// <param name="control"> The control.</param>
		/// <param name="translator"> THe translator.</param>
		/// <param name="messageId"> The message id.</param>
		/// <returns> The control translations.</returns>
		ExportTranslations GetExportTranslations(object control, IExtenderTranslator translator, string messageId);
		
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
