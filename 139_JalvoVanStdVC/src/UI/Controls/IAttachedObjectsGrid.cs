/*
 * Grid contract that combines data binding and a data dictionary with an attached flow process,
 * the selected rows and a context menu. It adds attach, new-attach and detach-selected events, and
 * a flag for showing the attach and detach buttons.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using IProcessRelatedObject = JalvoVan.Std.VC.Data.Object.IProcessRelatedObject;
using IRelatedClassInfo = JalvoVan.Std.VC.Data.Object.IRelatedClassInfo;

namespace JalvoVan.Std.VC.UI.Controls
{
    public interface IAttachedObjectsGrid : IDataBoundControl, IDataControl
    {
        ISmFlowProcess RelatedProcess { get; set; }
        IList<IObjectGridRow> SelectedRows { get; }
        IContextMenu ContextMenu { get; set; }
        event EventHandler AttachObject;
        event EventHandler NewAttachObject;
        event EventHandler DetachSelectedObjects;
        bool DisplayAttachDetachObjectsButtons { get; set; }
    }
}
