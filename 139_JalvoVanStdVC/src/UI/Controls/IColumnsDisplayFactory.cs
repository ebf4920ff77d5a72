/*
 * Creates IObjectGridColumnsDisplay instances, either from display attributes or from a supplied
 * ClassAttributesCollection.
 */
using JalvoVan.Std.VC.Data.Object;

namespace JalvoVan.Std.VC.UI.Controls
{
    public interface IColumnsDisplayFactory
    {
        IObjectGridColumnsDisplay CreateDisplayAttributes();
        IObjectGridColumnsDisplay CreateCustomAttributes(ClassAttributesCollection classAttributesCollection);
    }
}
