/*
 * Declares the shared contracts of the UI controls: small interfaces that mostly combine other
 * control interfaces, and EventArgs classes that carry an event's data to its handlers. Each
 * EventArgs class that carries values takes them in its constructor and exposes them through
 * properties with private setters, so a handler can read them but not replace them.
 * RowCreatingEventArgs is the exception: its Cancel property can be set. Public types are open to
 * other assemblies, and internal ones are for use inside this one.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using JalvoVan.Std.VC.Data.Controls;
using JalvoVan.Std.VC.MetaInfo.Controls;

namespace JalvoVan.Std.VC.UI.Controls
{
    /// <summary>
    /// The base contract of a control: an ID and a visibility flag, both readable and writable.
    /// </summary>
    public interface IControl
    {
        string ID { get; set; }
        bool Visible { get; set; }
    }

    /// <summary>
    /// Like most interfaces below, ITab adds no members of its own and only joins the contracts it
    /// inherits.
    /// </summary>
    public interface ITab : IControlsContainer, IText { }
    internal interface ITextBox : IEditableControl, ICommonStyle, IText { }
    public interface IContextMenu : IMenu { }
    /// <summary>
    /// Declares no members, so any type can implement it.
    /// </summary>
    public interface IMenuStyle { }
    /// <summary>
    /// A menu view is handed the whole item collection at once to render.
    /// </summary>
    internal interface IMenuView { void Render(IMenuItemCollection items); }
    public interface IPagerStyle : IGridItemStyle { }
    internal interface IThumbnail : IDataControl, ICommonStyle { }
    internal interface IGridView { }
    internal interface ITreeView { }
    /// <summary>
    /// Holds nodes as plain objects, unlike the typed IObjectTreeNode list below it.
    /// </summary>
    internal interface ITreeViewNodeCollection : IList<object> { }
    public interface IObjectTreeNodeCollection : IList<IObjectTreeNode> { }
    internal interface IProfileCardControlsDisplay { }

    /// <summary>
    /// Marked serializable so its value and unit can be stored and restored with the object that
    /// holds them.
    /// </summary>
    [Serializable]
    public class RelativeTimeData
    {
        public int Value { get; set; }
        public string Unit { get; set; }
    }

    public class ObjectDataEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the object an event is about and, separately, the link object that ties it to
        /// its context; either may be null, since the constructor does not check them.
        /// </summary>
        public ObjectDataEventArgs(ISmObject smObject, ISmObject linkObject) { SmObject = smObject; LinkObject = linkObject; }
        public ISmObject SmObject { get; private set; }
        public ISmObject LinkObject { get; private set; }
    }

    public class ObjectTreeNodeEventArgs : EventArgs
    {
        public ObjectTreeNodeEventArgs(IObjectTreeNode node) { Node = node; }
        public IObjectTreeNode Node { get; private set; }
    }

    public class ObjectGridRowCreatedEventArgs : EventArgs
    {
        public ObjectGridRowCreatedEventArgs(IObjectGridRow row) { Row = row; }
        public IObjectGridRow Row { get; private set; }
    }

    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(IMenuItem item) { Item = item; }
        public IMenuItem Item { get; private set; }
    }

    public class MenuItemsCreatedEventArgs : EventArgs
    {
        public MenuItemsCreatedEventArgs(IMenuItemCollection items) { Items = items; }
        public IMenuItemCollection Items { get; private set; }
    }

    public class CommandEventArgs : EventArgs
    {
        /// <summary>
        /// Pairs the command's name with the objects selected when it was issued.
        /// </summary>
        public CommandEventArgs(string commandName, ISmMultiObjects selectedObjects) { CommandName = commandName; SelectedObjects = selectedObjects; }
        public string CommandName { get; private set; }
        public ISmMultiObjects SelectedObjects { get; private set; }
    }

    public class CommandControlCreatedEventArgs : EventArgs
    {
        public CommandControlCreatedEventArgs(IMenuItem item, IControl control) { Item = item; Control = control; }
        public IMenuItem Item { get; private set; }
        public IControl Control { get; private set; }
    }

    public class ControlEventArgs : EventArgs
    {
        public ControlEventArgs(IControl control) { Control = control; }
        public IControl Control { get; private set; }
    }

    public class ColumnsInfoEventArgs : EventArgs
    {
        public ColumnsInfoEventArgs(IGridColumnInfoCollection columns) { Columns = columns; }
        public IGridColumnInfoCollection Columns { get; private set; }
    }

    public class TaskEventArgs : EventArgs
    {
        public TaskEventArgs(ISmNode task) { Task = task; }
        public ISmNode Task { get; private set; }
    }

    /// <summary>
    /// The one argument class here that handlers may change: besides the object and link, it has a
    /// settable Cancel flag, which starts false.
    /// </summary>
    internal class RowCreatingEventArgs : EventArgs
    {
        public RowCreatingEventArgs(ISmObject smObject, ISmObject linkObject) { SmObject = smObject; LinkObject = linkObject; }
        public ISmObject SmObject { get; private set; }
        public ISmObject LinkObject { get; private set; }
        public bool Cancel { get; set; }
    }

    internal class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(object node) { Node = node; }
        public object Node { get; private set; }
    }

    /// <summary>
    /// Carries no data; the event itself is the signal.
    /// </summary>
    internal class DataNeededEventArgs : EventArgs { }

    internal class GridRowCreatedEventArgs : EventArgs
    {
        public GridRowCreatedEventArgs(IGridViewRow row) { Row = row; }
        public IGridViewRow Row { get; private set; }
    }

    internal class GridRowUpdatedEventArgs : EventArgs
    {
        public GridRowUpdatedEventArgs(IGridViewRow row) { Row = row; }
        public IGridViewRow Row { get; private set; }
    }

    internal class ControlDataChangedEventArgs : EventArgs
    {
        public ControlDataChangedEventArgs(IDataControl control) { Control = control; }
        public IDataControl Control { get; private set; }
    }

    internal class ControlDescriptorEventArgs : EventArgs
    {
        public ControlDescriptorEventArgs(IControlInfo controlInfo) { ControlInfo = controlInfo; }
        public IControlInfo ControlInfo { get; private set; }
    }
}

namespace JalvoVan.Std.VC.UI.Controls
{
    /// <summary>A list of objects (a user's inbox or a saved search) with its unread count.</summary>
    public interface ISmartBox : IDataBoundControl
    {
        /// <summary>
        /// The source the box reads its objects from; it can be replaced after the control is
        /// created.
        /// </summary>
        ISmartBoxDataSource DataSource { get; set; }
    }
}
