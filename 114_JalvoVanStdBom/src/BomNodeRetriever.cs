using System;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Filters;
using JalvoVan.Std.Filters.Interfaces;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data;

namespace JalvoVan.Std.Bom
{
	/// <summary>
	/// BomNodeRetriever is an implementaition of an INodeRetriever which shows a BOM.
	/// </summary>
	public class BomNodeRetriever : BaseBomNodeRetriever, IProductViewSelectorClient, IFilterClient
	{
        /// <summary>
        /// The link type, direction and product view together narrow which links the query returns.
        /// </summary>
        private readonly IBaseLinkNodeType linkNodeType;
        private readonly IConditionTypeFactory conditionTypeFactory;
        private readonly LinkDirectionEnum linkDirection;
        private IProductView productView;

        /// <summary>
        /// Create a new <see cref="T:BomNodeRetriever"/> that
        /// retrieves the direct children of the node.
        /// </summary>
        /// <param name="storage">The node-storage to get the children from.</param>
        /// <param name="queryDefinitionFactory">
        ///  The QueryDefinitionFactory which will be used to create the queries issued by the 
        ///  <c>BomNodeRetriever</c>.
        /// </param>
        /// <param name="conditionTypeFactory">The FilterConditionFactory to translate the filters to the relevant query conditions.</param>
        /// <param name="linkNodeType">The node type of the links to be retrieved.</param>
        public BomNodeRetriever(INodesStorage storage, 
            IQueryDefinitionFactory queryDefinitionFactory, 
            IConditionTypeFactory conditionTypeFactory,
            IBaseLinkNodeType linkNodeType)
            : this(linkNodeType, queryDefinitionFactory, conditionTypeFactory, storage, LinkDirectionEnum.Forward)
		{}

	    /// <summary>
        /// Initializes a new instance of the <see cref="BomNodeRetriever"/> class for backward compatability.
        /// </summary>
        /// <param name="linkNodeType">Type of the link node.</param>
        /// <param name="queryDefinitionFactory">The query definition factory.</param>
        /// <param name="conditionTypeFactory">The condition type factory.</param>
        /// <param name="storage">The storage.</param>
        /// <param name="linkDirection">The link direction.</param>
	    public BomNodeRetriever(IBaseLinkNodeType linkNodeType, 
            IQueryDefinitionFactory queryDefinitionFactory, 
            IConditionTypeFactory conditionTypeFactory,
            INodesStorage storage, LinkDirectionEnum linkDirection)
            : base(storage,queryDefinitionFactory, linkDirection)
        {
            // The direction is kept here as well as passed to the base, because
            // CreateQueryDefinition uses this copy.
            this.linkNodeType = linkNodeType;
            this.conditionTypeFactory = conditionTypeFactory;
            this.linkDirection = linkDirection;
        }

		/// <summary>
		/// Adds the relevant query conditions and returns the query definition.
		/// </summary>
		/// <returns>
		/// The query definition that defines a query to the NodeStorage.
		/// </returns>						
		protected override IQueryDefinition CreateQueryDefinition()
		{
		    // Conditions are added in order: links of the configured type and direction, then the
		    // product view, then the user filter.
		    IQueryDefinition queryDefinition = queryDefinitionFactory.NewQueryDefinition();

            // A null here is passed to the base helper in place of a specific node.
            AddRetrieveLinksCondition(queryDefinition, linkNodeType, null, linkDirection);
			AddProductViewCondition(queryDefinition);
			AddFilterConditions(queryDefinition);

			return queryDefinition;
		}

		#region IProductViewSelectorClient Members

		/// <summary>
		/// Selects a product view
		/// </summary>
		/// <param name="value">The IProductView to be selected</param>
		/// <returns>None.</returns>
		public void SelectProductView(IProductView value)
		{
			// A null view is ignored, so an existing view can't be cleared this way; selecting the
			// same view again raises no change event.
			if (value != null && !value.Equals(this.productView))
			{
				this.productView = value;
				InvokeNodeRetrieverChanged();
			}
		}

		#endregion

		#region IFilterClient Members

        /// <summary>
        /// Starts as the null filter, so AddFilterConditions has definitions to enumerate before
        /// any filter is set.
        /// </summary>
        private IFilter currentFilter = Filter.NullFilter;

		/// <summary>
		/// Sets the live filter
		/// </summary>
		/// <param name="filter">The filter to be set</param>
		/// <returns>None</returns>
		public void SetFilter(IFilter filter)
		{
			// Unlike SelectProductView, this always raises the change event, even when the filter
			// is the same as before.
			currentFilter = filter;
			InvokeFilterChanged();
		}

		#endregion

		#region Base class overriden implementation

		/// <summary>
		/// Gets a value indicator of the direction of BOM tree construction.
		/// </summary>
		public override bool IsReverse
		{
			get
			{
				return false;
			}
		}
		

		/// <summary>
		/// Adds the connditions that represents the filter of the BOM.
		/// </summary>
		/// <param name="queryDefinition">The query definition which the conditions are added to.</param>
		/// <returns>None.</returns>
		protected override void AddFilterConditions(IQueryDefinition queryDefinition)
		{
			// A new convertor is made on each call, so strategies registered on an earlier one are
			// not kept.
			IQueryConvertor queryConvertor = QueryConvertorFactory.CreateQueryConvertor(conditionTypeFactory);
			System.Collections.ArrayList definitions = new System.Collections.ArrayList();
			foreach (IFilterDefinition filterDefinition in this.currentFilter.Definitions)
				definitions.Add(filterDefinition);
			// The definitions are copied into an array because the convertor takes
			// IFilterDefinition[]; an empty filter adds no conditions.
			queryConvertor.AddFilterConditions(queryDefinition, (IFilterDefinition[])definitions.ToArray(typeof(IFilterDefinition)));
		}



        protected override void AddProductViewCondition(IQueryDefinition queryDefinition)
         {
             // With no product view selected, no product view condition is added and links are not
             // narrowed by view.
             if (productView != null)
             {
                 IProductViewCondition productViewCondition = (IProductViewCondition)queryDefinition.AddQueryCondition(SupportedConditionsTypes.productViewConditionType);
                 // The link node type must also be an INodeType, or this cast throws
                 // InvalidCastException.
                 productViewCondition.SetProductView(linkNodeType, productView.ID);
             }
         }
		#endregion

	}
}
