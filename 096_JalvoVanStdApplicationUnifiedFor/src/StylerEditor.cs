/*
 * An empty form whose constructor adds no controls or behavior.
 */
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI
{
	internal class StylerEditor : System.Windows.Forms.Form
	{
		public StylerEditor()
		{
		}
	}
}
