namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IFindItemUIFactory.
	/// </summary>
	public interface IFindItemUIFactory
	{
        #region Methods

        /// <summary>
        /// Each call creates a find-item UI.
        /// </summary>
        IFindItemUI Create();

        #endregion Methods
    }
}
