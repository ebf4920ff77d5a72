namespace JalvoVan.Std.BelleRio.MetaInfo
{
    using System.Collections;
    using Data.Interfaces;

    /// <summary>
    /// Holds a list of IBehavior
    /// </summary>
    public interface IBehaviors
    {
        /// <summary>
        /// Gets IBehavior by index
        /// </summary>
        IBehavior this[int index] { get; }
        
        /// <summary>
        /// Gets IBehavior by name
        /// </summary>
        IBehavior this[string name] { get; }
        
        /// <summary>
        /// Gets all names of behaviors
        /// </summary>
        string[] Keys { get; }
        
        /// <summary>
        /// Gets number of behaviors in collection
        /// </summary>
        int Count { get; }
        
        /// <summary>
        /// Determines whether given behavior is contained in the collection
        /// </summary>
        /// <param name="name">Name of behavior</param>
        /// <returns>True, if contained. Otherwise, false.</returns>
        bool Contains(string name);
        
        /// <summary>
        /// Gets an enumerator of the collection
        /// </summary>
        /// <returns>An enumerator of collection</returns>
        IEnumerator GetEnumerator();
    }
}
