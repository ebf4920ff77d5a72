/*
 * Turns editing in the detail view on or off as the editor changes mode. Complete and single tree
 * modes allow editing, and summary mode turns it off.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class DetailViewManager : IDetailViewManager
    {
        private readonly IDetailViewUILogic detailViewUILogic;

        public DetailViewManager(
            IModeProvider modeProvider,
            IDetailViewUILogic detailViewUILogic)
        {
            this.detailViewUILogic = detailViewUILogic;
            // Unlike ContextProvidersManager, this constructor requires a non-null modeProvider.
            modeProvider.OnModeSwitchRequest += new ModeSwitchRequestEventHandler(modeProvider_OnModeSwitchRequest);
        }

        void modeProvider_OnModeSwitchRequest(string modeId)
        {
            // Any other mode id matches no case and leaves the editing state unchanged.
            switch (modeId)
            {
                case "CompleteTreeViewMode":
                    this.detailViewUILogic.EnableEditing(true);
                    break;
                case "SingleTreeViewMode":
                    this.detailViewUILogic.EnableEditing(true);
				    break;
                case "SummaryTreeViewMode":
                    this.detailViewUILogic.EnableEditing(false);
				    break;
            }
        }
    }
}
