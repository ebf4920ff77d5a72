/*
 * Public contract for a data-bound object tree that takes nodes from a data source and shows them
 * through a nodes display. It tracks selected nodes under a selection mode and raises events when
 * either source is needed or when a node is created or clicked.
 */
using JalvoVan.Std.VC.Data.Controls;

namespace JalvoVan.Std.VC.UI.Controls
{
    public interface IObjectTree : ITreeStyle, IDataBoundControl, ICommonStyle
    {
        IObjectTreeDataSource DataSource { get; set; }
        IObjectTreeNodesDisplay NodesDisplay { get; set; }
        IObjectTreeNodeCollection SelectedNodes { get; }
        void ClearSelection();
        SelectionModeEnum SelectionMode { get; set; }
        short StartupExpandLevel { get; set; }
        IContextMenu ContextMenu { get; set; }
        event DataSourceNeededEventHandler DataSourceNeeded;
        event DisplayDataNeededEventHandler NodesDisplayNeeded;
        event ObjectClickEventHandler NodeClick;
        event NodeCreatedEventHandler NodeCreated;
    }
}
