/*
 * Handler receiving the new System.Drawing.Color chosen for replaced items.
 */
using System.Drawing;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public delegate void ReplacedItemColorChangedEventHandler(Color newColor);
}
