/*
 * Describes a card's controls as a tree of serializable info objects: plain controls, containers,
 * and inputs bound to data. Containers keep their children in one ControlInfoCollection. A tab set
 * adds no list of its own; it hands out a view over that same list, so adding a tab through Tabs
 * changes Controls, and changing Controls changes the tabs. Editable controls add data bindings,
 * read-only and required flags, and hooks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    /// <summary>What one control of a profile card is: its id, look and place in the tab order.</summary>
    [Serializable]
    internal class ControlInfo : IControlInfo
    {
        /// <summary>
        /// Controls are visible unless set otherwise; every other property starts at its default.
        /// </summary>
        public ControlInfo() { Visible = true; }
        public string ID { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Unit Width { get; set; }
        public Unit Height { get; set; }
        public short TabIndex { get; set; }
        public FontInfo Font { get; set; }
        public string ToolTip { get; set; }
        public bool Visible { get; set; }
    }

    [Serializable]
    internal class ControlInfoCollection : IControlInfoCollection
    {
        /// <summary>
        /// Keeps insertion order. The index-based members throw for an index out of range, as List
        /// does, and removing a control that is not present does nothing.
        /// </summary>
        private readonly List<IControlInfo> m_items = new List<IControlInfo>();
        public void Add(IControlInfo control) { m_items.Add(control); }
        public void AddAt(int index, IControlInfo control) { m_items.Insert(index, control); }
        public void Remove(IControlInfo control) { m_items.Remove(control); }
        public void RemoveAt(int index) { m_items.RemoveAt(index); }
        public void Clear() { m_items.Clear(); }
        public IControlInfo this[int index] { get { return m_items[index]; } set { m_items[index] = value; } }
        public IEnumerator GetEnumerator() { return m_items.GetEnumerator(); }
        public int Count { get { return m_items.Count; } }
    }

    [Serializable]
    internal class ContainerInfo : ControlInfo, IControlsContainerInfo
    {
        /// <summary>
        /// The only store of a container's children; TabsetInfo.Tabs reads and writes this list
        /// directly.
        /// </summary>
        private readonly ControlInfoCollection m_controls = new ControlInfoCollection();
        public IControlInfoCollection Controls { get { return m_controls; } }
    }

    [Serializable]
    internal class HookInfoCollection : List<IHookInfo>, IHookInfoCollection { }

    /// <summary>The tabs of a tab set are its child controls.</summary>
    [Serializable]
    internal class TabsetInfo : ContainerInfo, ITabsetInfo
    {
        /// <summary>
        /// Hooks of the tab set itself, in a collection of their own.
        /// </summary>
        private readonly HookInfoCollection m_hooks = new HookInfoCollection();
        /// <summary>
        /// Returns a new wrapper on each call that holds no items itself, so no tab is stored
        /// anywhere except in Controls.
        /// </summary>
        public ITabInfoCollection Tabs { get { return new TabInfoCollection(this); } }
        public int SelectedTabIndex { get; set; }
        public bool AutoScrollBars { get; set; }
        public IHookInfoCollection Hooks { get { return m_hooks; } }
    }

    internal class TabInfoCollection : ITabInfoCollection
    {
        private readonly IControlsContainerInfo m_owner;
        public TabInfoCollection(IControlsContainerInfo owner) { m_owner = owner; }
        /// <summary>
        /// Every change goes straight to the owner's Controls, so the tab order is the order of the
        /// child controls.
        /// </summary>
        public void Add(ITabInfo tab) { m_owner.Controls.Add(tab); }
        public void AddAt(int index, ITabInfo tab) { m_owner.Controls.AddAt(index, tab); }
        public void Remove(ITabInfo tab) { m_owner.Controls.Remove(tab); }
        public void RemoveAt(int index) { m_owner.Controls.RemoveAt(index); }
        public void Clear() { m_owner.Controls.Clear(); }
        /// <summary>
        /// The getter casts, so a child that is not an ITabInfo makes it throw InvalidCastException
        /// at that index. Enumeration and Count, by contrast, include every child control.
        /// </summary>
        public ITabInfo this[int index] { get { return (ITabInfo)m_owner.Controls[index]; } set { m_owner.Controls[index] = value; } }
        public IEnumerator GetEnumerator() { return m_owner.Controls.GetEnumerator(); }
        public int Count { get { return m_owner.Controls.Count; } }
    }

    [Serializable]
    internal class TabInfo : ContainerInfo, ITabInfo
    {
        public string Name { get; set; }
        public string Text { get; set; }
    }

    /// <summary>The rows of a table are its child controls, the cells those of each row.</summary>
    [Serializable]
    internal class TableInfo : ContainerInfo, ITableInfo
    {
        public int CellPadding { get; set; }
        public int CellSpacing { get; set; }
        public HorizontalAlign HorizontalAlign { get; set; }
        /// <summary>
        /// Like Tabs, this creates a new wrapper on each call, handed this table as its owner.
        /// </summary>
        public ITableRowInfoCollection Rows { get { return new TableRowInfoCollection(this); } }
    }

    [Serializable]
    internal class TableRowInfo : ContainerInfo, ITableRowInfo
    {
        public HorizontalAlign HorizontalAlign { get; set; }
        public VerticalAlign VerticalAlign { get; set; }
        public ITableCellInfoCollection Cells { get { return new TableCellInfoCollection(this); } }
    }

    [Serializable]
    internal class TableCellInfo : ContainerInfo, ITableCellInfo
    {
        public HorizontalAlign HorizontalAlign { get; set; }
        public VerticalAlign VerticalAlign { get; set; }
        public int ColumnSpan { get; set; }
        public int RowSpan { get; set; }
    }

    [Serializable]
    internal class LabelInfo : ControlInfo, ILabelInfo
    {
        public string Text { get; set; }
    }

    /// <summary>An input bound to one attribute (its DataMembers).</summary>
    [Serializable]
    internal class EditableControlInfo : ControlInfo, IEditableControlInfo, IHookableInfo
    {
        /// <summary>
        /// The attribute names the input is bound to; callers change them in place through
        /// DataMembers.
        /// </summary>
        private readonly List<string> m_dataMembers = new List<string>();
        private readonly HookInfoCollection m_hooks = new HookInfoCollection();
        public IList<string> DataMembers { get { return m_dataMembers; } }
        public bool ReadOnly { get; set; }
        public bool ServerReadOnly { get; set; }
        public bool Required { get; set; }
        public string ErrorMessageFieldName { get; set; }
        public IHookInfoCollection Hooks { get { return m_hooks; } }
    }

    [Serializable]
    internal class TextBoxInfo : EditableControlInfo, ITextBoxInfo
    {
        public string Text { get; set; }
        public TextBoxMode TextMode { get; set; }
        public int MaxLength { get; set; }
    }

    [Serializable]
    internal class NumberTextBoxInfo : TextBoxInfo, INumberTextBoxInfo
    {
        public string MinimumValue { get; set; }
        public string MaximumValue { get; set; }
        public NumberValidationDataType ValidationDataType { get; set; }
    }

    [Serializable]
    internal class DatePickerInfo : EditableControlInfo, IDatePickerInfo
    {
        public bool DisplayDateTimeFormat { get; set; }
    }
}
