/*
 * Extends the display attribute definition factory with a lookup of the masked attribute
 * definition for a node type.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    using global::JalvoVan.Std.Bom.UI.Logic.Interfaces;
    using global::JalvoVan.Std.Data.Interfaces;

    public interface IBOMEditorDisplayAttributeDefinitionFactory : IDisplayAttributeDefinitionFactory {
        
        IMaskedDisplayAttributeDefinition GetMaskedAttribute(INodeType nodeType);

    }
}
