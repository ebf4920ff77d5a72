/*
 * Anything that can be asked to refresh through one parameterless method.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IRefreshable
	{
        #region Methods

        void Refresh();
        #endregion Methods 
    }
}
