namespace JalvoVan.Std.BelleRio.MetaInfo
{
    /// <summary>
    /// Filters meta information
    /// </summary>
    public interface IFilter
    {
        /// <summary>
        /// Gets the node types filter
        /// </summary>
        INodeTypeFilterProvider NodeTypeFilter { get; }
        
        /// <summary>
        /// Gets the behavior filter
        /// </summary>
        IBehaviorFilterProvider BehaviorFilter { get; }

        /// <summary>
        /// Gets the authorization filter
        /// </summary>
        IAuthorizationFilterProvider AuthorizationFilter { get; }

        /// <summary>
        /// Gets the attribute filter
        /// </summary>
        IAttributeFilterProvider AttributeFilter { get; }

        /// <summary>
        /// Gets a hash code of the filter
        /// </summary>
        /// <returns>Hash code of the filter</returns>
        int GetHashCode();
    }          
}
