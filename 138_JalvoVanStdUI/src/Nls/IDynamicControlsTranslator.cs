using System.Windows.Forms;
using System.ComponentModel;

namespace JalvoVan.Std.UI.Nls
{
	/// <summary>
	/// Summary description for IDynamicControlsTranslator.
	/// </summary>
	public interface IDynamicControlsTranslator
	{
		/// <summary>
		/// Get the Nls Namespaces.
		/// </summary>
		[Description("Specifies the namespaces of Nls.xml that will be used for translation")]
		System.Collections.Specialized.StringCollection NlsNamespaces{get;}


		/// <summary>
		/// Translates the specified control.
		/// Searches the nls file for all the controls that are a child of the specified parent.
		/// </summary>
		/// <param name="parent">The parent of the control search.</param>
		void Translate (Control parent);

		/// <summary>
		/// Exports the list of dynamic controls to a specified file.
		/// </summary>
		/// <param name="parent">The parent control.</param>
		/// <param name="fileName">Destination file name.</param>
		[Description("Exports all the controls list to xml file which can be used as template for nls translation")]
		void ExportControlsToFile(Control parent, string fileName);

	}
}
