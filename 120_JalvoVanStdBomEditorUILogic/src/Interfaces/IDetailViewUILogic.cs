namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IDetailViewUILogic.
	/// </summary>
	public interface IDetailViewUILogic : INodeManagementListener, ISelectionManagerListener
	{
        #region Methods

        /// <summary>
        /// Turns editing in the detail view on or off; the view also listens to node changes and
        /// selection changes.
        /// </summary>
        void EnableEditing(bool enable);

        #endregion Methods
    }
}
