/*
 * Replace part dialog logic. Show returns a boolean, and ReplacePartOption exposes the
 * replace-part enum value as read-only.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IReplacePartDialogUILogic.
	/// </summary>
	public interface IReplacePartDialogUILogic
	{
        #region Methods

        bool Show();
        #endregion Methods
        
        #region Properties

        ReplacePartOptionsEnum ReplacePartOption
        {
            get;
        }
        #endregion Properties 
    }
}
