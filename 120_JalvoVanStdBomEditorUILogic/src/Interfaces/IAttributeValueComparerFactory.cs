/*
 * Declares a factory that supplies an IAttributeValueComparer for a given display attribute
 * definition.
 */
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public interface IAttributeValueComparerFactory
    {
        IAttributeValueComparer CreateComparer(IDisplayAttributeDefinition displayAttributeDefinition);
    }
}
