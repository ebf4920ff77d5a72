/*
 * Manages several tree view logic implementations, registered under keys and switched by mode id.
 * It listens to topology, node and selection changes. It also exposes layout and expand-level
 * calls and reports root node changes.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for ITreeViewUILogicManager.
	/// </summary>
	public interface ITreeViewUILogicManager : ITopologyManagementListener, INodeManagementListener, ISelectionManagerListener
	{
		#region Methods

		void SetDefaultImplementor(string modeId);
		void SwitchTreeViewUILogic(string modeId);
		ITreeViewUILogic GetActiveTreeViewLogic();
		INode GetInitialRootNode();
		/// <summary>
		/// Keys here are untyped objects, while SetDefaultImplementor and SwitchTreeViewUILogic
		/// take string mode ids.
		/// </summary>
		void RegisterImplementor(object key, ITreeViewUILogic treeViewUILogicImpl);

        void SuspendLayout();

        void ResumeLayout();
        void SetExpandLevel(int newExpandLevel);
        #endregion Methods

        #region Events

        event RootNodeChangedEventHandler OnRootNodeChanged;
        #endregion Events
    }
}
