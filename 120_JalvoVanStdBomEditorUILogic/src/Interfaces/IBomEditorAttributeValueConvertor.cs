/*
 * Extends IAttributeValueConvertor with methods that produce an attribute's display value, read
 * either from a node or from a link. The link overload takes a flag for the reversed direction,
 * and a separate node method applies special reference-to-class handling.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    using global::JalvoVan.Std.Bom.UI.Logic.Interfaces;
    using global::JalvoVan.Std.Data.Interfaces;

    public interface IBomEditorAttributeValueConvertor : IAttributeValueConvertor
    {
        object GetAttributeDisplayValueWithRefToClassSpecialBehavior(INode node, IDisplayAttributeDefinition displayAttributeDefinition);

        object GetAttributeDisplayValue(INode node, IDisplayAttributeDefinition displayAttributeDefinition);
        object GetAttributeDisplayValue(IDisplayAttributeDefinition displayAttributeDefinition, ILink link, bool isReverse);
    }
}
