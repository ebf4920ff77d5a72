/*
 * An icon as an image paired with its name.
 */
using System.Drawing;

namespace JalvoVan.Std.Bom.UI.Logic.Interfaces
{
    public interface IIcon
    {
        Image Icon { get; }
        string IconName { get; }
    }
}
