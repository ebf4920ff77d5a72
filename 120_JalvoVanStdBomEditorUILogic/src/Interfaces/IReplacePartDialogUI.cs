/*
 * Replace part dialog UI. ShowModal takes the options and returns a boolean. The
 * do-not-show-next-time toggle can be set, and changes to it raise an event.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IReplacePartDialogUI.
	/// </summary>
	public interface IReplacePartDialogUI
	{
	    #region Methods

        bool ShowModal(IReplacePartOptions options);
        
        void SetDoNotShowNextTimeOption(bool toggle);
        #endregion Methods
        
        #region Events

        event FlagShowReplacePartDialogNextTimeEventHandler OnShowNextTimeFlagChanged;
        #endregion Events 
    }
}
