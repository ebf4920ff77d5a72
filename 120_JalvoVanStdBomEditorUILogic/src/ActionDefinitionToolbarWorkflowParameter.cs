using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;


namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    /// <summary>
    /// Defines parameters that are passed to the "Edit filter command" from the toolbar.
    /// </summary>
    public class ActionDefinitionToolbarWorkflowParameter : IActionDefinitionParameter

	{
		/// <summary>
		/// All three services are supplied once at construction and exposed read-only, so every
		/// action given this parameter shares the same instances.
		/// </summary>
		private readonly ISingleLevelTreeViewUILogic singleLevelTreeViewUILogic;
		private readonly ITreeDataStorage treeDataStorage;
		private readonly IModeManager modeManager;

        /// <summary>
        /// Initializes the command parameter.
        /// </summary>
        /// <param name="modeManager">Mode manager.</param>
        /// <param name="singleLevelTreeViewUILogic">UI logic of the detail view.</param>
        /// <param name="treeDataStorage">Tree data storage service.</param>
        public ActionDefinitionToolbarWorkflowParameter(
				IModeManager modeManager,
				ISingleLevelTreeViewUILogic singleLevelTreeViewUILogic,
				ITreeDataStorage treeDataStorage)
        {
			this.singleLevelTreeViewUILogic = singleLevelTreeViewUILogic;
			this.treeDataStorage = treeDataStorage;
			this.modeManager = modeManager;
        }

        /// <summary>
        /// Gives access to the UI logic of the detail view that the toolbar commands act on.
        /// </summary>
        public ISingleLevelTreeViewUILogic SingleLevelTreeViewUILogic
        {
            get
            {
                return singleLevelTreeViewUILogic;
            }
        }

        public IModeManager ModeManager
        {
            get
            {
                return modeManager;
            }
        }

        public ITreeDataStorage TreeDataStorage
        {
            get
            {
                return treeDataStorage;
            }
        }
    }
}
