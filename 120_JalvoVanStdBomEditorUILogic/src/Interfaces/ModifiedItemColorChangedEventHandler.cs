/*
 * Handler receiving the new System.Drawing.Color chosen for modified items.
 */
using System.Drawing;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public delegate void ModifiedItemColorChangedEventHandler(Color newColor);
}
