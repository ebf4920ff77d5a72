/*
 * Links view UI contract. Rows are added one at a time, each with a detail-view node and a
 * grouping node. Columns come from display attribute definitions, and BeginUpdate and EndUpdate
 * are separate calls. The end of a column drag raises OnColumnDraggingEnded.
 */
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Summary description for ILinksViewUI.
    /// </summary>
    public interface ILinksViewUI
    {
        #region Methods

        void ClearNodes();
        void AddRow(IDetailViewNode newNode, IGroupingNode groupingNode);
        void SetColumns(IDisplayAttributeDefinition[] displayAttributeDefinition);
        void KeepFirstColumnFixedInRoot();
        void BeginUpdate();
        void EndUpdate();
        void ConsiderAsHidden();
        #endregion Methods

        #region Events

        event EndColumnDraggingEventHandler OnColumnDraggingEnded;

        #endregion Events 
    }
}
