namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
	/// Summary description for ISingleLevelTreeViewUILogic.
	/// </summary>
	public interface ISingleLevelTreeViewUILogic : ITreeViewUILogic
	{
        #region Methods

        /// <summary>
        /// Moves up one level in the single-level view.
        /// </summary>
        void NavigateToUpperNode();
        #endregion Methods
	}
}
