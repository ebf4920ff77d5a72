/*
 * Declares a comparison between a find-item request and an attribute value, returning a boolean
 * result.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    using System.Windows.Forms;
    using global::JalvoVan.Std.Bom.UI.Logic.Interfaces;

    public interface IAttributeValueComparer
    {
        bool Compare(FindItemRequest findItemRequest, object attributeValue);
    }
}
