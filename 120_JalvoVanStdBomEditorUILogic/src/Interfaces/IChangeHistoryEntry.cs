namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    using global::JalvoVan.Std.Bom.UI.Logic.Interfaces;
    using global::JalvoVan.Std.Data.Interfaces;

    /// <summary>
    /// Provides info about a change made to a node.
    /// </summary>
    public interface IChangeHistoryEntry
    {
        string GetDescription();
        /// <summary>
        /// The time is returned as a string, so entries cannot be sorted by time without parsing
        /// it.
        /// </summary>
        string GetChangeTime();
        IIcon Icon { get; }
        IChangeEntity Entity { get; }
    }

    public interface IChangeEntity
    {
        /// <summary>
        /// The node that the change belongs to.
        /// </summary>
        INode Node { get; }
    }
}
