namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    using System.Windows.Forms;
    using global::JalvoVan.Std.Bom.UI.Logic.Interfaces;
    using global::JalvoVan.Std.Data.Interfaces;

    /// <summary>
    /// Receives a batch of change entries at once, so one call may carry several changes.
    /// </summary>
    public delegate void HistoryEntriesAddedEventHandler(IChangeHistoryEntry[] changeHistoryEntries);

    /// <summary>
    /// Provides life cycle to an IChangesHistoryUILogic instance.
    /// </summary>
    public interface IChangesHistoryManagerListener
    {
        /// <summary>
        /// The manager calls this handler when entries are added, so it should not be null while
        /// the listener is registered.
        /// </summary>
        HistoryEntriesAddedEventHandler ChangesHistoryAddedEventHandler { get; }
    }
    /// <summary>
    /// Provides a service for managing changes made to nodes and their display by the user.
    /// while using the BOM Editor. An IChangesHistoryManager instance manages one nodes tree.
    /// </summary>
    public interface IChangesHistoryManager
    {
        /// <summary>
        /// Registers a logic object instance with the manager,
        /// so that it would receive details of changes made to the nodes that the manager supervises,
        /// as well as other update details related to the nodes.
        /// </summary>
        /// <param name="listener">Logic object instance</param>
        void RegisterListener(IChangesHistoryManagerListener listener);

        /// <summary>
        /// Unregisters a logic object instance from the manager,
        /// so that it would no longer receive details of changes made to the nodes that the manager supervises,
        /// as well as other update details related to the nodes.
        /// </summary>
        /// <param name="listener">Logic object instance</param>
        void UnregisterListener(IChangesHistoryManagerListener listener);

        /// <summary>
        /// Adds a change made to a node.
        /// </summary>
        /// <param name="changesHistoryEntry">the change made</param>
        void AddNodeChange(IChangeHistoryEntry changesHistoryEntry);

        /// <summary>
        /// Checks the global changes cache for changes made to a specific node.
        /// </summary>
        /// <param name="node">The node to check</param>
        /// <returns>A collection of changes</returns>
        IChangeHistoryEntry[] GetChangesForNode(INode node);

        /// <summary>
        /// This event is triggered whenever new changes history data should be made available to clients.
        /// </summary>
        event HistoryEntriesAddedEventHandler OnHistoryEntryAdded;

        /// <summary>
        /// Returns all the changes that were stored in the manager
        /// </summary>
        /// <returns>All the changes that were stored in the manager</returns>
        System.Collections.Hashtable GetAllChanges();

        /// <summary>
        /// Allows updating multiple nodes at once. 
        /// Should be called before starting an update/appending addition operation.
        /// </summary>
        void BeginNodeChangesAddition();

        /// <summary>
        /// Signals the end of a multiple nodes update/appending addition operation.
        /// </summary>
        void EndNodeChangesAddition();

        /// <summary>
        /// Removes changes set from the cache for a specific node given.
        /// </summary>
        /// <param name="node">the node to which the changes belong.</param>
        void RemoveChangesForNode(INode node);
    }
}
