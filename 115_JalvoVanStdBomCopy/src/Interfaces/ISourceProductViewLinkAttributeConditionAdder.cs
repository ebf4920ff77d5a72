/*
 * Contract that takes the current mapping and returns an updated mapping.
 */
using System.Web;
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface ISourceProductViewLinkAttributeConditionAdder
    {
        IMapping GetUpdatedMapping(IMapping currentMapping);
    }
}
