/*
 * UI for the dialog shown when a find reaches the end of the tree. ShowSessionDialog opens it, and
 * the answer comes back as events: a don't-show-again change, a restart from the tree root, or a
 * stop.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IFindItemReachedEndOfTreeUI.
	/// </summary>
	public interface IFindItemReachedEndOfTreeUI
	{
        #region Events

        event DontShowThisMessageAgainEventHandler OnDontShowThisMessageAgainFlagChanged;
        event StartSearchFromTreeRootRequestEventHandler OnStartSearchFromTreeRootRequest;
        event DontContinueSearchRequestEventHandler OnDontContinueSearchRequest;

        #endregion Events

        #region Methods

        void ShowSessionDialog();

        #endregion
    }
}
