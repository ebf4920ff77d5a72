using System;
using System.Web.UI;
using JalvoVan.Std.VC.Data.Controls;
using JalvoVan.Std.VC.MetaInfo.Controls;

namespace JalvoVan.Std.VC.UI.Controls
{
	/// <summary>
	/// The interface to used to control the behavior of the <seealso cref="ITreeView"/> interface.
	/// </summary>
	internal interface ITreeLogic
	{
		/// <summary>
		/// Gets or sets the tree data source to be used to retrieve the tree data for the <seealso cref="ITreeView"/>.
		/// </summary>
		ITreeDataSource DataSource
		{
			// Execute(true) reads from this source, so it must be set before a refreshing
			// execution.
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the nodes display object to be used to retrieve the display settings for the nodes of the <seealso cref="ITreeView"/>.
		/// </summary>
		ITreeNodesDisplay NodesDisplay
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the target <seealso cref="ITreeView"/> object.
		/// </summary>
		ITreeView TreeView
		{
			// The logic drives this view; without it Execute has no tree to fill.
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the state of the logic object that controls the <seealso cref="ITreeView"/> object.
		/// </summary>
		ILogicState State
		{
			// Holds the state of the logic between requests and is read and replaced as a whole.
			get;
			set;
		}
		/// <summary>
		/// Gets the <seealso cref="ITreeViewNodeCollection"/> collection of currently selected nodes.
		/// </summary>
		/// <remarks>The control must be configured to 
		/// support multiple selections in order to use this collection.</remarks>
		ITreeViewNodeCollection SelectedNodes
		{
			// Read-only; documented as usable only when SelectionMode is MultipleSelection.
			get;
		}
		/// <summary>
		/// Gets or sets the selection mode to be used.
		/// </summary>
		SelectionModeEnum SelectionMode
		{
			// NoSelection disables selection, SingleSelection allows one node and
			// MultipleSelection fills SelectedNodes.
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the level on which the tree would initially expand.
		/// </summary>
		short StartupExpandLevel
		{
			// A short, so the startup depth is limited to the short range.
			get;
			set;
		}
		/// <summary>
		/// Clears all selections in the tree.
		/// </summary>
		void ClearSelection();
		/// <summary>
		/// Executes the logic of the tree.
		/// </summary>
		/// <param name="useDataSource">Whether or not to refresh the tree data from the data source.</param>
		void Execute(bool useDataSource);
		
		/// <summary>
		/// Raised when the tree requests data.
		/// </summary>
		event LogicDataNeededEventHandler DataNeeded;
		/// <summary>
		/// Raised when an item in the tree is clicked.
		/// </summary>
		event ItemClickEventHandler NodeClick;
		/// <summary>
		/// Raised when a new tree node is about to be created.
		/// </summary>
		event TreeNodeCreatedEventHandler NodeCreated;
	}
	/// <summary>
	/// Defines possible selection modes for the tree.
	/// </summary>
	public enum SelectionModeEnum
	{
		/// <summary>
		/// Selection is disabled.
		/// </summary>
		NoSelection,
		/// <summary>
		/// Only one node can be selected.
		/// </summary>
		SingleSelection,
		/// <summary>
		/// Multiple nodes can be selected.
		/// </summary>
		MultipleSelection
	}
	/// <summary>
	/// The delegate to be used to handle the event raised when data is needed for the tree.
	/// </summary>
	internal delegate void LogicDataNeededEventHandler(object sender, EventArgs e);
	/// <summary>
	/// The delegate to be used to handle the event raised when a new node is about to be created.
	/// </summary>
	internal delegate void TreeNodeCreatedEventHandler(object sender, NodeEventArgs e);
	/// <summary>
	/// The delegate to be used to handle the event raised when the child nodes of a node are needed.
	/// </summary>
	internal delegate void TreeNodesNeededEventHandler(object sender, NodeEventArgs e);
}
