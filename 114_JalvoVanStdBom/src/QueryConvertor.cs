using System;
using System.Collections;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Filters;
using JalvoVan.Std.Filters.Interfaces;
using JalvoVan.Std.Data;
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom
{
	/// <summary>
	/// QueryConvertor is the default implemantion of the IQueryConvertor interface.
    /// It enable to convert filter definitions into query conditoins.
	/// </summary>
	public class QueryConvertor : IQueryConvertor
	{
        private IConditionTypeFactory conditionTypeFactory;
		/// <summary>
		/// Maps the exact filter definition type to its conversion strategy.
		/// </summary>
		private Hashtable strategyMap = new Hashtable();

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryConvertor"/> class.
        /// </summary>
        /// <param name="conditionTypeFactory">The condition type factory.</param>
        public QueryConvertor(IConditionTypeFactory conditionTypeFactory)
		{
            this.conditionTypeFactory = conditionTypeFactory;
		}

		#region IQueryConvertor Members

		/// <summary>
		/// Adds the query conditions defined by the filter to the given query definition.
		/// </summary>
		public void AddFilterConditions(IQueryDefinition queryDefinition, IFilterDefinition[] filterDefinitions)
		{
			// One condition is added per definition, in array order.
			foreach(IFilterDefinition filterDefinition in filterDefinitions)
				GetConditionFromDefinition(queryDefinition, filterDefinition);
		}

		/// <summary>
		/// Register an IConversionStartegy 
		/// </summary>
		public void RegisterStrategy(
			Type filterDefinitionType,
			IConversionStrategy convertsionStrategy)
		{
			// Registering the same type again replaces the earlier strategy.
			strategyMap[filterDefinitionType] = convertsionStrategy;
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// Gets the condition frp, thr given filter definition.
		/// The condition is conisted of a query condition type which is retrived from the condition type factory and
		/// a IConversionStrategy that is invoked on the query condition.
		/// </summary>
		public IQueryCondition GetConditionFromDefinition(
			IQueryDefinition queryDefinition,
			IFilterDefinition filterDefinition)
		{
		    Type conditionType = conditionTypeFactory.GetConditionType(filterDefinition);

			// The condition is added before any strategy runs, so a definition with no strategy
			// still adds a condition, left with default settings.
			IQueryCondition queryCondition = queryDefinition.AddQueryCondition(conditionType);
			// Lookup uses the exact runtime type; a strategy registered for a base type is not
			// used for a derived type.
			IConversionStrategy conversionStrategy = (IConversionStrategy)strategyMap[filterDefinition.GetType()];
			if (conversionStrategy != null)
				conversionStrategy.UpdateQueryCondition(filterDefinition, queryCondition);

			return queryCondition;
		}

		#endregion
	}
}
