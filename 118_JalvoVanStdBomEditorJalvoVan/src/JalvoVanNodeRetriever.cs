/*
 * Retrieves the links of a node from node storage through a query built on each call. The base
 * class runs the query, which subclasses build through CreateQueryDefinition. It also offers a
 * helper that adds a link condition and an OnChanged event that subclasses raise.
 * JalvoVanNodeRetriever builds its query from three parts: a link condition for its link type and
 * that type's child type, a product-view condition when a view is selected, and conditions
 * converted from the current filter. Because the query is rebuilt for every GetLinks call, a new
 * view or filter takes effect on the next call.
 */
using System.Collections;

using JalvoVan.Std.Bom.Model.Interfaces;
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.Editor.JalvoVan;
using JalvoVan.Std.Bom.Editor.Adapters;
using JalvoVan.Std.Bom.Model.JalvoVan;
using JalvoVan.Std.Filters.Interfaces;
using JalvoVan.Std.Filters;
using JalvoVan.Std.Bom.JalvoVan;
using JalvoVan.Std.Bom.Model;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom.Editor.JalvoVan
{
	public abstract class BaseJalvoVanNodeRetriever : global::JalvoVan.Std.Bom.Editor.Interfaces.INodeRetriever
	{
		protected readonly INodesStorage storage;
		protected readonly IQueryDefinitionFactory queryDefinitionFactory;

        #region Constructor
		public BaseJalvoVanNodeRetriever(INodesStorage nodesStorage, IQueryDefinitionFactory queryDefinitionFactory)
		{
			this.queryDefinitionFactory = queryDefinitionFactory;
			storage = nodesStorage;
		}
		#endregion

		#region INodeRetriever Members

        /// <summary>
        /// A fresh query definition is created per call, so each call reflects the subclass's
        /// current state.
        /// </summary>
        public ICollection GetLinks(INode node)
		{
			IQueryDefinition queryDefinition = CreateQueryDefinition();
			ICollection linksCollection =  storage.RetrieveLinksForNode(node, queryDefinition);
            return linksCollection;
		}

		protected abstract IQueryDefinition CreateQueryDefinition();

		public bool IsReverse 
		{ 
			// Always false for these retrievers.
			get { return false; }
		}

        public event NodeRetrieverChangedEventHandler OnChanged;

		protected void InvokeNodeRetrieverChanged()
		{
			// Without subscribers the event is null, so raising it does nothing.
			if (OnChanged != null)
			{
				OnChanged();
			}
		}

        protected void AddRetrieveLinksCondition(IQueryDefinition queryDefinition, ILinkNodeType linkRoleNodeType, INodeType secondRoleNodeType, LinkDirectionEnum linkDirectionFilter)
        {
            // The condition object is created by the query definition for the requested interface
            // type and then filled in.
            IRetrieveLinksCondition retrieveLinksCondition = (IRetrieveLinksCondition)queryDefinition.AddQueryCondition(typeof(IRetrieveLinksCondition));
            retrieveLinksCondition.LinkNodeType = linkRoleNodeType;
            retrieveLinksCondition.SecondNodeType = secondRoleNodeType;
            retrieveLinksCondition.Direction = linkDirectionFilter;
        }

		#endregion
	}

	public class JalvoVanNodeRetriever : BaseJalvoVanNodeRetriever, IProductViewSelectorClient, IFilterClient 
	{
		readonly ILinkNodeType linkNodeType;
		readonly LinkDirectionEnum linkDirection;
		IProductView productView;
		/// <summary>
		/// Starts as Filter.NullFilter until SetFilter replaces it.
		/// </summary>
		IFilter currentFilter = Filter.NullFilter;

		/// <summary>
		/// The public constructor fixes the direction to forward; the protected one lets subclasses
		/// choose another direction.
		/// </summary>
		public JalvoVanNodeRetriever(INodesStorage storage, IQueryDefinitionFactory queryDefinitionFactory, ILinkNodeType linkNodeType) 
			:this(linkNodeType, queryDefinitionFactory, storage, LinkDirectionEnum.LinkDirectionForward)
		{
		}
		
		protected JalvoVanNodeRetriever(ILinkNodeType linkNodeType, IQueryDefinitionFactory queryDefinitionFactory, INodesStorage storage, LinkDirectionEnum linkDirection)
			:base(storage, queryDefinitionFactory)
		{
			this.linkNodeType = linkNodeType;
			this.linkDirection = linkDirection;
		}
		protected override IQueryDefinition CreateQueryDefinition()
		{
			IQueryDefinition queryDefinition = queryDefinitionFactory.NewQueryDefinition();
            
			// The second node type is always the child type of the retriever's own link type.
			AddRetrieveLinksCondition(queryDefinition, linkNodeType, linkNodeType.ChildType, linkDirection);
			AddProductViewCondition(queryDefinition);
			AddFilterConditions(queryDefinition);
			return queryDefinition;
		}

		private void AddFilterConditions(IQueryDefinition queryDefinition)
		{
			global::JalvoVan.Std.Bom.JalvoVan.QueryConvertor filterDefinitionQueryConvertor = QueryConvertorFactory.CreateQueryConvertor();
			// The definitions are copied into a typed array because the converter takes an
			// IFilterDefinition array.
			ArrayList filterDefinitions = new ArrayList();
			foreach (IFilterDefinition filterDefinition in currentFilter.Definitions)
				filterDefinitions.Add(filterDefinition);
			filterDefinitionQueryConvertor.AddFilterConditions(queryDefinition, (IFilterDefinition[])filterDefinitions.ToArray(typeof(IFilterDefinition)));
		}

		private void AddProductViewCondition(IQueryDefinition queryDefinition)
		{
			// When no view is selected, no view condition is added and links are not limited by
			// view.
			if (productView != null)
			{
				IProductViewCondition productViewCondition =
					(IProductViewCondition)queryDefinition.AddQueryCondition(typeof(JalvoVanProductViewCondition));
				// The condition is set from the link type and the view's ID.
				productViewCondition.SetProductView(linkNodeType, productView.ID);
			}
		}


		public void SelectProductView(IProductView value)
		{
			productView = value;
			// Listeners are told to reload because the next query will carry the new view.
			InvokeNodeRetrieverChanged();
		}

		public void SetFilter(IFilter filter)
		{
			// Unlike SelectProductView, this raises no OnChanged, so the filter applies only when
			// GetLinks is next called.
			currentFilter = filter;
		}
	}
}
