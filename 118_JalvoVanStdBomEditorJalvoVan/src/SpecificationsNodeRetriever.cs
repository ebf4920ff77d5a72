/*
 * Retrieves specification links of one link type, limited to the child node type picked through a
 * node type selector. SelectNodeType stores the chosen type and raises OnChanged so listeners
 * reload. CreateQueryDefinition then builds a forward link condition for the link type and that
 * child type. Until a type is selected, the child type passed to the condition is null.
 */
using JalvoVan.Std.Bom.Model.Interfaces;
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.Editor.JalvoVan;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom.Editor.JalvoVan
{
	public class SpecificationsNodeRetriever : BaseJalvoVanNodeRetriever, ISpecificationNodeRetriever, INodeTypeSelectorClient
	{
		readonly ILinkNodeType linkNodeType;
		INodeType childNodeType;

		public SpecificationsNodeRetriever(INodesStorage nodesStorage, IQueryDefinitionFactory queryDefinitionFactory, ILinkNodeType specificationsLinkNodeType) : base(nodesStorage, queryDefinitionFactory)
		{
			this.linkNodeType = specificationsLinkNodeType;
		}

		#region INodeTypeSelectorClient Members

		public void SelectNodeType(INodeType nodeType)
		{
			this.childNodeType = nodeType;
			this.InvokeNodeRetrieverChanged();
		}

		#endregion

		protected override IQueryDefinition CreateQueryDefinition()
		{
			IQueryDefinition queryDefinition = queryDefinitionFactory.NewQueryDefinition();
			AddRetrieveLinksCondition(queryDefinition, linkNodeType, childNodeType, LinkDirectionEnum.LinkDirectionForward);
			return queryDefinition;
		}
	}
}
