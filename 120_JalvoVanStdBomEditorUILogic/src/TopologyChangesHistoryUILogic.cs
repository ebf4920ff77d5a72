using System;
using System.Collections;

using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	/// <summary>
	/// This class coordinates between the various entities in topology changes history UI.
	/// </summary>
	public class TopologyChangesHistoryUILogic :
		ITopologyChangesHistoryUILogic,
		IChangesHistoryManagerListener
	{
		#region Data Members

		/// <summary>
		/// The UI that displays the topology changes history.
		/// </summary>
		private readonly ITopologyChangesHistoryUI topologyChangesHistoryUI;

		/// <summary>
		/// This delegate is set as listener to changes history
		/// additions and when invoked,
		/// passes the newly added topology history entries to the UI.
		/// </summary>
		private HistoryEntriesAddedEventHandler historyEntriesAddedEventHandler;

		#endregion Data Members

		#region Constructors

		/// <summary>
		/// Constructs a TopologyChangesHistoryUILogic object.
		/// </summary>
		/// <param name="topologyChangesHistoryUI">The topology changes history UI object.</param>
		public TopologyChangesHistoryUILogic(ITopologyChangesHistoryUI topologyChangesHistoryUI)
		{
			// No null check is done here, so a null UI is only noticed when the first entry
			// arrives or SetAllChanges runs.
			this.topologyChangesHistoryUI = topologyChangesHistoryUI;

			// Construct the event handler.
			historyEntriesAddedEventHandler =
				new HistoryEntriesAddedEventHandler(historyAdded);
		}

		#endregion Constructors

		#region Getters and Setters

		/// <summary>
		/// Gets the handler for changes history additions.
		/// </summary>
		public HistoryEntriesAddedEventHandler ChangesHistoryAddedEventHandler
		{
			get
			{
				// The same delegate instance is returned every time, so a caller that subscribes
				// it and later unsubscribes it removes the same handler.
				return historyEntriesAddedEventHandler;
			}
		}

		#endregion Getters and Setters

		#region Public Methods

		/// <summary>
		/// Clears the list of changes and sets it to a new list.
		/// </summary>
		/// <param name="changes">A change map containing the new entries.</param>
		public void SetAllChanges(Hashtable changes)
		{
			// The display is emptied first so the full set replaces what was shown instead of
			// being appended to it.
			topologyChangesHistoryUI.Clear();

			foreach (object key in changes.Keys)
			{
				// Each value in the map must be an ArrayList whose items are all
				// IChangeHistoryEntry, or the cast or ToArray throws. A null map throws here as
				// well.
				ArrayList bomHistoryEntries = (ArrayList)changes[key];
				// Entries reach the display in the map's key order, which a Hashtable does not
				// define, so entries under different keys may appear in any order.
				this.historyAdded(
					(IChangeHistoryEntry[])
					bomHistoryEntries.ToArray(typeof(IChangeHistoryEntry)));
			}
		}

		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// Adds the topology entries among the newly added changes to the UI.
		/// </summary>
		/// <param name="changeHistoryEntries">The Array list of newly added changes.</param>
		private void historyAdded(IChangeHistoryEntry[] changeHistoryEntries)
		{
			// Entries that are not topology changes are skipped without notice, so a batch with
			// none of them leaves the display unchanged.
			foreach (IChangeHistoryEntry changeHistoryEntry in changeHistoryEntries)
			{
				// Check if the change is one of a topology type.
				if (changeHistoryEntry is ITopologyChangeHistoryEntry)
				{
					topologyChangesHistoryUI.AddHistoryEntry(
						changeHistoryEntry);	
				}
			}
		}

		#endregion Private Methods
	}
}
