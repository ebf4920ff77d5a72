/*
 * Retrieves specification nodes by querying links of a given link type in the reverse direction,
 * limited to a child node type chosen through SelectNodeType. Empty overrides turn off the base
 * class's filter and product view conditions.
 */
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Bom
{
	/// <summary>
	/// Summary description for SpecificationsNodeRetriever.
	/// </summary>
	public class SpecificationsNodeRetriever : BaseBomNodeRetriever, ISpecificationNodeRetriever 
	{
		public SpecificationsNodeRetriever( INodesStorage nodesStorage, IQueryDefinitionFactory queryDefinitionFactory, IBaseLinkNodeType specificationsLinkNodeType ) : base( nodesStorage, queryDefinitionFactory, LinkDirectionEnum.Reverse )
		{
			this.linkNodeType = specificationsLinkNodeType;
		}

		protected override IQueryDefinition CreateQueryDefinition()
		{
			IQueryDefinition queryDefinition = queryDefinitionFactory.NewQueryDefinition();
			// Until SelectNodeType is called, childNodeType is null and is passed on as null.
			AddRetrieveLinksCondition( queryDefinition, linkNodeType, childNodeType, LinkDirectionEnum.Reverse );
			return queryDefinition;
		}

		protected override void AddFilterConditions(IQueryDefinition queryDefinition)
		{
		}

		protected override void AddProductViewCondition(IQueryDefinition queryDefinition )
		{
			// do nothing
		}
	
		#region Private Member Fields

		private readonly IBaseLinkNodeType linkNodeType;
		private INodeType childNodeType;

		#endregion

		#region INodeTypeSelectorClient Members

		public void SelectNodeType(INodeType nodeType)
		{
			childNodeType = nodeType;
			// The type is stored first, so any code that runs through InvokeNodeRetrieverChanged
			// already sees the new value.
			InvokeNodeRetrieverChanged();
		}

		#endregion
	}
}
