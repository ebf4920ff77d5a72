namespace JalvoVan.Std.BelleRio.MetaInfo
{
    using Data.Interfaces;

    /// <summary>
    /// Provides behavior filtering for meta info
    /// </summary>
    public interface IBehaviorFilterProvider
    {
        /// <summary>
        /// Returns a value indicating whether the behavior is a match for filter
        /// </summary>
        /// <param name="behavior">Behavior to check</param>
        /// <returns>True, if matching. False, otherwise.</returns>
        bool IsMatch(IBehavior behavior);
        
        /// <summary>
        /// Adds a behavior name to support
        /// </summary>
        /// <param name="name">Behavior name to support</param>
        void Add(string name);

        /// <summary>
        /// Gets a hash code of the filter
        /// </summary>
        /// <returns>Hash code of the filter</returns>
        int GetHashCode();
    }
}
