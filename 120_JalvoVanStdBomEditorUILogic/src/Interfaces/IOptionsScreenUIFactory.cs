namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IOptionsScreenUIFactory.
	/// </summary>
	public interface IOptionsScreenUIFactory
	{
         #region Methods

        IOptionsScreenUI Create();

        #endregion Methods
     }
}
