/*
 * Reacts to a chosen node type by fetching that type's display attribute definitions and handing
 * them to the links view. It then passes the same type to an optional next client, so several
 * clients can be chained one after another.
 */
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class NodeTypeSelectorClient : INodeTypeSelectorClient
    {
        /// <summary>
        /// May be null, which ends the chain after this client.
        /// </summary>
        private readonly INodeTypeSelectorClient nextNodeTypeSelectorClient;
        private readonly ILinksViewLogic linksViewLogic;
        private readonly IDisplayAttributeDefinitionFactory displayAttributesFactory;

        public NodeTypeSelectorClient(INodeTypeSelectorClient nextNodeTypeSelectorClient, ILinksViewLogic linksViewLogic, IDisplayAttributeDefinitionFactory displayAttributesFactory)
        {
            this.nextNodeTypeSelectorClient = nextNodeTypeSelectorClient;
            this.linksViewLogic = linksViewLogic;
            this.displayAttributesFactory = displayAttributesFactory;
        }

        #region INodeTypeSelectorClient Members

        public void SelectNodeType(INodeType nodeType)
        {
            IDisplayAttributeDefinitionCollection res = this.displayAttributesFactory.GetDisplayAttributeDefinitions(nodeType);
            IDisplayAttributeDefinition[] attrs = res.ToArray();

            // The links view is updated before the next client runs, so any later client in the
            // chain sees this view already set for the new type.
            this.linksViewLogic.SetDisplayAttributes(attrs);

            if (nextNodeTypeSelectorClient != null)
            {
                nextNodeTypeSelectorClient.SelectNodeType(nodeType);
            }
        }

        #endregion
    }
}
