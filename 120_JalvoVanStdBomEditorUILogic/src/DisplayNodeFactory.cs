/*
 * Builds display nodes for the BOM editor, passing every node it creates the same attribute value
 * convertor that was injected at construction, together with the node and the attribute
 * definitions given for that call.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class DisplayNodeFactory : IDisplayNodeFactory
    {
        private readonly IBomEditorAttributeValueConvertor bomEditorAttributeValueConvertor;

        public DisplayNodeFactory(IBomEditorAttributeValueConvertor bomEditorAttributeValueConvertor)
        {
            this.bomEditorAttributeValueConvertor = bomEditorAttributeValueConvertor;
        }

        public IDisplayNode CreateDisplayNode(INode node, IDisplayAttributeDefinition[] displayAttributeDefinitions)
        {
            // Each call returns a new DisplayNode; no instances are cached or reused.
            return new DisplayNode(node, displayAttributeDefinitions, bomEditorAttributeValueConvertor);
        }
    }
}
