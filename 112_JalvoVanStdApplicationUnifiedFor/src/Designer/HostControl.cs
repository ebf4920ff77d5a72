// The control that shows one profile card on its design surface and edits it (missing from the checkout;
// written from the GUI's callers): loads the card's XML into tabs, table cells and controls, edits the
// layout (tabs, rows, columns, merged cells, alignment, tab orders) and writes it back as XML. Elements the
// designer does not edit (fonts, colours, sizes, hooks) are written back as they were loaded.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using JalvoVan.Std.Application.UnifiedFormDesigner.Logic.VC;
using JalvoVan.Std.Foundation.Data.Controls;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.Logic
{
    public delegate void TabSelectedHandler(CTabPage tab);
    public delegate string RequestDocumentNameHandler();

    public enum MergeCellsResult { Success, LessThanTwoCellsSelected, NotInSameTableArea, InvalidControlCount }
    public enum SplitCellResult { Success, NoControlSelected, SquareAreaSelected }

    public class HostControl : UserControl
    {
        /// <summary>
        /// Every element the designer creates is put in this namespace. LoadProfileCard rejects a
        /// root element in any other namespace, but the Child and Children lookups below match on
        /// local names only.
        /// </summary>
        public const string Namespace = "http://www.jalvovan.com/dev/ns/webControls/profileCard/1.0";
        /// <summary>
        /// Copy stores its XML string under this clipboard format, and Paste,
        /// isDataCopiedToClipboard and CleanClipboard look for data under the same format.
        /// </summary>
        const string ClipboardFormat = "JalvoVan.Std.Application.UnifiedFormDesigner.Controls";

        readonly DesignSurface surface;
        readonly IDesignerHost host;
        readonly TabControl tabs;
        readonly MenuCommandService menu;
        /// <summary>
        /// Holds the root element of the loaded card. Save imports a deep copy of it, so children
        /// the designer does not rebuild survive a save. It is null until a card is loaded, and
        /// then Save starts from a bare profileCard element.
        /// </summary>
        XmlElement cardSource;
        /// <summary>
        /// Stays null until a page setup is confirmed with OK. After that, every print document
        /// made later starts from these settings.
        /// </summary>
        PageSettings pageSettings;

        public event TabSelectedHandler TabSelected;
        public event EventHandler AfterCopyEvent;
        public event RequestDocumentNameHandler RequestDocumentName;

        /// <summary>
        /// Builds the layout skeleton on the surface: a TabControl under the root component, the
        /// edit commands, and the designer view docked into this control.
        /// </summary>
        public HostControl(DesignSurface surface)
        {
            this.surface = surface;
            host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            // The tab control is created through the designer host, so it is sited in the
            // surface's container under the name "Tabs". Unique names such as "Tab1" do not
            // collide with it.
            tabs = (TabControl)host.CreateComponent(typeof(TabControl), "Tabs");
            tabs.Dock = DockStyle.Fill;
            ((Control)host.RootComponent).Controls.Add(tabs);
            // A page that is not a CTabPage raises no TabSelected.
            tabs.Selected += (s, e) => { if (TabSelected != null && e.TabPage is CTabPage) TabSelected((CTabPage)e.TabPage); };

            // kept out of the surface's services: disposing the surface would dispose it after the surface's own services
            menu = new MenuCommandService(surface);
            // Cut runs Copy and then Delete, so the clipboard is filled before the controls are
            // destroyed. A selected tab is removed by Delete but is not written by Copy.
            menu.AddCommand(new MenuCommand(delegate { Copy(); Delete(); }, StandardCommands.Cut));
            menu.AddCommand(new MenuCommand(delegate { Copy(); }, StandardCommands.Copy));
            menu.AddCommand(new MenuCommand(delegate { Paste(); }, StandardCommands.Paste));
            menu.AddCommand(new MenuCommand(delegate { Delete(); }, StandardCommands.Delete));
            // Select All selects only the controls of the current table, never the cells or tabs.
            // The current table is the table of the first selected cell, or else the table of the
            // selected tab.
            menu.AddCommand(new MenuCommand(delegate { Selection.SetSelectedComponents(CurrentTabControls().ToArray()); }, StandardCommands.SelectAll));

            // Disposing the surface is the point at which LeaveFocus moves focus off this card.
            surface.Disposed += delegate { LeaveFocus(); };

            Control view = (Control)surface.View;
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
        }

        public DesignSurface DesignSurface { get { return surface; } }
        public IDesignerHost DesignerHost { get { return host; } }
        public IMenuCommandService MenuCommandService { get { return menu; } }

        /// <summary>
        /// This is looked up on the surface at every use rather than stored.
        /// </summary>
        ISelectionService Selection { get { return (ISelectionService)surface.GetService(typeof(ISelectionService)); } }
        IComponentChangeService Changes { get { return (IComponentChangeService)surface.GetService(typeof(IComponentChangeService)); } }
        /// <summary>
        /// Only CTabPage pages are returned, in tab order. Save and ResetTabOrders both walk the
        /// tabs in this order.
        /// </summary>
        IEnumerable<CTabPage> Tabs { get { return tabs.TabPages.OfType<CTabPage>(); } }
        /// <summary>
        /// Walks every tab's table and keeps the cells that hold a control. The order follows each
        /// table's Controls collection, not rows and columns.
        /// </summary>
        IEnumerable<DsControlBase> AllControls { get { return Tabs.SelectMany(t => Cells(t.Table)).Select(c => c.Control).Where(c => c != null); } }

        #region Loading and saving
        /// <summary>Shows the card; a document that is no profile card throws XmlSchemaValidationException.</summary>
        public void LoadProfileCard(short classId, XmlDocument pc)
        {
            XmlElement root = pc.DocumentElement;
            // Only the root element is checked. A card whose children lack the expected elements
            // loads with no tabs or empty tables.
            if (root == null || root.LocalName != "profileCard" || root.NamespaceURI != Namespace)
                throw new XmlSchemaValidationException("The document is not a profile card of " + Namespace + ".");
            surface.ClassId = classId;
            // The check above throws before this point, so a rejected document leaves the card on
            // screen unchanged. ToList is used because DestroyTab removes pages from the
            // collection being walked.
            foreach (CTabPage page in Tabs.ToList())
                DestroyTab(page);
            cardSource = root;
            // If the "tabs" element is missing, Child returns null and Children returns nothing,
            // so no tab is created.
            foreach (XmlElement tab in Children(Child(root, "tabs"), "tab"))
            {
                CTabPage page = NewTab(tab.GetAttribute("id"), Text(tab, "caption"));
                page.Source = tab;
                TableLayoutPanel table = page.Table;
                // Records every grid position covered by a cell, including positions spanned down
                // from earlier rows. Later cells use it to skip the positions already taken.
                HashSet<Point> used = new HashSet<Point>();
                int row = 0, columns = 1;
                foreach (XmlElement rowElement in Children(Child(Child(tab, "table"), "Rows"), "row"))
                {
                    int column = 0;
                    foreach (XmlElement cellElement in Children(Child(rowElement, "cells"), "cell"))
                    {
                        while (used.Contains(new Point(column, row))) column++;
                        // A span that is missing, unparsable, zero or negative becomes 1.
                        int columnSpan = Math.Max(1, Int(cellElement, "columnSpan")), rowSpan = Math.Max(1, Int(cellElement, "rowSpan"));
                        VCCell cell = AddCell(table, column, row, columnSpan, rowSpan);
                        cell.Source = cellElement;
                        for (int c = column; c < column + columnSpan; c++)
                            for (int r = row; r < row + rowSpan; r++)
                                used.Add(new Point(c, r));
                        XmlElement control = Child(cellElement, "control");
                        if (control != null)
                            cell.Controls.Add(ReadControl(control));
                        // The next cell starts after this cell's span. For example, a cell at
                        // column 0 with columnSpan 3 moves the next cell to column 3, or further
                        // if that position is used.
                        column += columnSpan;
                    }
                    // Sets the column count to the rightmost covered position plus one, taken over
                    // all rows so far. For example, covered X values up to 4 give 5 columns.
                    columns = Math.Max(columns, used.Count == 0 ? 1 : used.Max(p => p.X) + 1);
                    row++;
                }
                table.ColumnCount = columns;
                // The row count comes from the lowest covered position, so a rowSpan in the last
                // row adds rows beyond the number of row elements. The count is at least 1.
                table.RowCount = Math.Max(1, used.Count == 0 ? 1 : used.Max(p => p.Y) + 1);
                // Fill gives short rows empty cells, so every grid position is covered. A tab with
                // no rows ends up as a 1x1 table with one empty cell.
                Fill(table);
            }
        }

        /// <summary>The card as XML; null when it can't be written.</summary>
        public XmlDocument Save()
        {
            // Any exception thrown while building the document is logged, and the caller gets null
            // instead of a document.
            try
            {
                XmlDocument doc = new XmlDocument();
                // Starts from a deep copy of the loaded root, so elements and attributes the
                // designer does not edit are written back.
                XmlElement root = cardSource != null ? (XmlElement)doc.ImportNode(cardSource, true) : doc.CreateElement("profileCard", Namespace);
                doc.AppendChild(root);
                // The root id is the surface's ClassId, which LoadProfileCard and AttachToClass
                // set.
                root.SetAttribute("id", surface.ClassId.ToString(CultureInfo.InvariantCulture));
                // Replace empties "tabs", so the saved tabs come only from the current pages. A
                // deleted tab leaves nothing behind.
                XmlElement tabsElement = Replace(root, "tabs");
                foreach (CTabPage page in Tabs)
                {
                    // A loaded tab starts from a copy of its own element, which keeps its unedited
                    // children. A new tab starts as an empty element.
                    XmlElement tab = page.Source != null ? (XmlElement)doc.ImportNode(page.Source, true) : doc.CreateElement("tab", Namespace);
                    tabsElement.AppendChild(tab);
                    tab.SetAttribute("id", page.Id);
                    SetText(tab, "caption", page.Text);
                    // "table" and its "Rows" are created anew, so any other children or attributes
                    // of the old table element are not saved.
                    XmlElement rows = Replace(Replace(tab, "table"), "Rows");
                    TableLayoutPanel table = page.Table;
                    // Writes one row element per grid row. A cell is written only in the row where
                    // it starts, matching how LoadProfileCard skips the positions a span covers.
                    for (int r = 0; r < table.RowCount; r++)
                    {
                        XmlElement cells = Replace(Add(rows, "row"), "cells");
                        // Cells are ordered by column because reloading places them left to right.
                        // When every position is covered, as Fill leaves it, each cell lands back
                        // in its own column.
                        foreach (VCCell cell in Cells(table).Where(c => table.GetCellPosition(c).Row == r).OrderBy(c => table.GetCellPosition(c).Column))
                        {
                            XmlElement cellElement = cell.Source != null ? (XmlElement)doc.ImportNode(cell.Source, true) : doc.CreateElement("cell", Namespace);
                            cells.AppendChild(cellElement);
                            XmlElement old = Child(cellElement, "control");
                            // The copied control element is dropped and rebuilt from the cell's
                            // DsControlBase. WriteControl itself starts from the control's loaded
                            // source, and PrependChild puts the control first in the cell.
                            if (old != null) cellElement.RemoveChild(old);
                            if (cell.Control != null)
                                cellElement.PrependChild(WriteControl(doc, cell.Control));
                            // Spans are always written, even when they are 1.
                            SetText(cellElement, "columnSpan", table.GetColumnSpan(cell).ToString(CultureInfo.InvariantCulture));
                            SetText(cellElement, "rowSpan", table.GetRowSpan(cell).ToString(CultureInfo.InvariantCulture));
                        }
                    }
                }
                return doc;
            }
            catch (Exception ex)
            {
                LoggerUtilities.LogError("WFD Save: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Changes only the id that Save writes. The loaded tabs and controls stay as they are.
        /// </summary>
        public void AttachToClass(short classId)
        {
            surface.ClassId = classId;
        }

        /// <summary>True when a data control (not a label, link or image) has no attribute.</summary>
        public bool AttributesAreMissing()
        {
            // Returns true if any control other than a label, link or image has a null or empty
            // AttributeName. With no controls at all it returns false.
            return AllControls.Any(c => c.Type != ControlType.Label && c.Type != ControlType.HyperLink && c.Type != ControlType.Image
                                        && string.IsNullOrEmpty(c.AttributeName));
        }

        DsControlBase ReadControl(XmlElement e)
        {
            // The control is created through the host so it is sited, with a name such as
            // Control1. The XML id is kept separately in Id.
            DsControlBase c = (DsControlBase)host.CreateComponent(typeof(DsControlBase), Unique("Control"));
            ControlType type;
            // A type that is missing or unknown becomes Label.
            c.Type = Enum.TryParse(Text(e, "type"), out type) ? type : ControlType.Label;
            // Source is kept so that WriteControl can start from a copy and keep the elements the
            // designer does not edit.
            c.Source = e;
            c.Id = e.GetAttribute("id");
            XmlElement caption = Child(e, "caption");
            // Caption is always set, with a null Id and Value if the element is missing. Hint is
            // set only when its element exists.
            c.Caption = new TranslationType { Id = caption == null ? null : caption.GetAttribute("id"), Value = Text(e, "caption") };
            XmlElement hint = Child(e, "hint");
            if (hint != null) c.Hint = new TranslationType { Id = hint.GetAttribute("id"), Value = hint.InnerText };
            c.AttributeName = Text(e, "attributeName");
            c.TabOrder = Int(e, "tabOrder");
            // Only the exact text "true" counts, so "True" or "1" read as false.
            c.IsReadOnly = Text(e, "readOnly") == "true";
            c.IsRequired = Text(e, "required") == "true";
            HorizontalAlignEnum h; VerticalAlignEnum v;
            // If the alignment is missing or unparsable, the control keeps its own default.
            if (Enum.TryParse(Text(e, "horizontalAlign"), out h)) c.HorizontalAlign = h;
            if (Enum.TryParse(Text(e, "verticalAlign"), out v)) c.VerticalAlign = v;
            c.Target = Text(e, "target");
            c.VisibleInModes = Text(e, "visibleInModes");
            return c;
        }

        XmlElement WriteControl(XmlDocument doc, DsControlBase c)
        {
            // Starts from a copy of the loaded element, so fonts, colours and other unedited
            // children survive.
            XmlElement e = c.Source != null ? (XmlElement)doc.ImportNode(c.Source, true) : doc.CreateElement("control", Namespace);
            // An empty Id leaves any id copied from the source in place.
            if (!string.IsNullOrEmpty(c.Id)) e.SetAttribute("id", c.Id);
            SetText(e, "type", c.Type.ToString());
            SetText(e, "caption", c.Caption.Value);
            // The caption id can be set only when the caption element exists, which SetText has
            // just ensured for a non-null caption value.
            if (Child(e, "caption") != null && !string.IsNullOrEmpty(c.Caption.Id)) Child(e, "caption").SetAttribute("id", c.Caption.Id);
            // A null value removes the element, so a control without a hint writes no hint
            // element.
            SetText(e, "hint", c.Hint == null ? null : c.Hint.Value);
            SetText(e, "attributeName", c.AttributeName);
            SetText(e, "tabOrder", c.TabOrder.ToString(CultureInfo.InvariantCulture));
            // False is written by removing the element, which ReadControl reads back as false.
            SetText(e, "readOnly", c.IsReadOnly ? "true" : null);
            SetText(e, "required", c.IsRequired ? "true" : null);
            // Alignments are written by their enum names, which ReadControl parses back.
            SetText(e, "horizontalAlign", c.HorizontalAlign.ToString());
            SetText(e, "verticalAlign", c.VerticalAlign.ToString());
            SetText(e, "target", c.Target);
            SetText(e, "visibleInModes", c.VisibleInModes);
            return e;
        }
        #endregion

        #region Layout
        /// <summary>
        /// The name serves as both the tab's id and its caption.
        /// </summary>
        public void AddTab(string name)
        {
            // The comparison is with the shown caption text and is case-sensitive.
            if (Tabs.Any(t => t.Text == name))
                throw new TabAlreadyExsistsException(name);
            CTabPage page = NewTab(name, name);
            // NewTab makes a 1x1 table, and Fill gives it its one empty cell.
            Fill(page.Table);
            tabs.SelectedTab = page;
            // Reports a change on the tab control without a member or values, so listeners on the
            // manager's ComponentChanged refresh.
            Changes.OnComponentChanged(tabs, null, null, null);
        }

        public void AddRow() { AddRows(1); }
        public void AddColumn() { AddColumns(1); }

        /// <summary>
        /// Works on the current table and does nothing when there is none. A negative count adds
        /// nothing.
        /// </summary>
        public void AddRows(int rows)
        {
            TableLayoutPanel table = CurrentTable();
            if (table == null) return;
            table.RowCount += Math.Max(0, rows);
            // Fills the new positions with empty cells. For example, AddRows(2) on a 2x3 table
            // gives 4 rows and 6 new cells.
            Fill(table);
            Changes.OnComponentChanged(table, null, null, null);
        }

        public void AddColumns(int columns)
        {
            TableLayoutPanel table = CurrentTable();
            if (table == null) return;
            table.ColumnCount += Math.Max(0, columns);
            Fill(table);
            Changes.OnComponentChanged(table, null, null, null);
        }

        public void DeleteSelectedRows() { DeleteLines(true); }
        public void DeleteSelectedColumns() { DeleteLines(false); }

        /// <summary>Removes the rows (columns) of the selected cells with their controls.</summary>
        void DeleteLines(bool rows)
        {
            List<VCCell> selected = SelectedCells();
            if (selected.Count == 0)
                throw new NoSelectionException();
            // Works on the first selected cell's table only. Selected cells in other tables are
            // filtered out below.
            TableLayoutPanel table = (TableLayoutPanel)selected[0].Parent;
            // Lines are removed from the highest index down, so shifting later lines does not move
            // lines still to be removed. For example, when rows 1 and 3 are removed, row 3 goes
            // first; removing row 1 first would turn row 3 into row 2.
            foreach (int line in selected.Where(c => c.Parent == table).Select(c => Line(table, c, rows)).Distinct().OrderByDescending(l => l))
            {
                // ToList is used because DestroyCell removes cells from table.Controls.
                foreach (VCCell cell in Cells(table).ToList())
                {
                    int start = Line(table, cell, rows), span = rows ? table.GetRowSpan(cell) : table.GetColumnSpan(cell);
                    // A cell starting on the line is destroyed with its control, even if it spans
                    // further lines. A cell reaching into the line from before is shortened by
                    // one, and a cell after the line moves back by one.
                    if (start == line)
                        DestroyCell(cell);
                    else if (start < line && start + span > line)
                        if (rows) table.SetRowSpan(cell, span - 1); else table.SetColumnSpan(cell, span - 1);
                    else if (start > line)
                        if (rows) table.SetRow(cell, start - 1); else table.SetColumn(cell, start - 1);
                }
                // The count never drops below 1, so deleting the only row leaves one row, which
                // Fill refills with empty cells.
                if (rows) table.RowCount = Math.Max(1, table.RowCount - 1); else table.ColumnCount = Math.Max(1, table.ColumnCount - 1);
            }
            // Covers the positions freed by destroyed cells that spanned beyond the deleted line.
            Fill(table);
            Changes.OnComponentChanged(table, null, null, null);
        }

        /// <summary>Joins the selected cells, which must fill a rectangle of one table and hold at most one control.</summary>
        public MergeCellsResult MergeSelectedCells()
        {
            List<VCCell> selected = SelectedCells();
            if (selected.Count < 2)
                return MergeCellsResult.LessThanTwoCellsSelected;
            TableLayoutPanel table = (TableLayoutPanel)selected[0].Parent;
            if (selected.Any(c => c.Parent != table))
                return MergeCellsResult.NotInSameTableArea;
            // The union gives the bounding rectangle of all the selected cell areas.
            Rectangle area = selected.Select(c => Area(table, c)).Aggregate(Rectangle.Union);
            // The cells fill the rectangle only if their areas add up to its area. For example,
            // cells at (0,0) and (1,1) bound a 2x2 area of 4 but add up to 2, so the merge is
            // refused.
            if (selected.Sum(c => Area(table, c).Width * Area(table, c).Height) != area.Width * area.Height)
                return MergeCellsResult.NotInSameTableArea;
            if (selected.Count(c => c.Control != null) > 1)
                return MergeCellsResult.InvalidControlCount;
            // The cell that holds the control is kept, so the control stays in place. If no cell
            // holds one, the first selected cell is kept.
            VCCell keep = selected.FirstOrDefault(c => c.Control != null) ?? selected[0];
            foreach (VCCell cell in selected.Where(c => c != keep))
                DestroyCell(cell);
            // The kept cell moves to the rectangle's top-left corner and spans the whole
            // rectangle, so no Fill is needed.
            table.SetCellPosition(keep, new TableLayoutPanelCellPosition(area.X, area.Y));
            table.SetColumnSpan(keep, area.Width);
            table.SetRowSpan(keep, area.Height);
            Changes.OnComponentChanged(table, null, null, null);
            return MergeCellsResult.Success;
        }

        /// <summary>Splits the selected merged cells back into single cells.</summary>
        public SplitCellResult SplitSelectedCells()
        {
            List<VCCell> selected = SelectedCells();
            if (selected.Count == 0)
                return SplitCellResult.NoControlSelected;
            // Only cells spanning more than one row or column are split. The static table helper
            // gives each cell's parent table.
            List<VCCell> merged = selected.Where(c => table(c).GetColumnSpan(c) > 1 || table(c).GetRowSpan(c) > 1).ToList();
            if (merged.Count == 0)
                return SplitCellResult.SquareAreaSelected;
            foreach (VCCell cell in merged)
            {
                // Spans go back to 1, and Fill adds empty cells at the freed positions. For
                // example, a 2x2 merged cell becomes its old cell at the top-left plus three new
                // empty cells.
                table(cell).SetColumnSpan(cell, 1);
                table(cell).SetRowSpan(cell, 1);
                Fill(table(cell));
                Changes.OnComponentChanged(table(cell), null, null, null);
            }
            return SplitCellResult.Success;
        }

        public void AlignSelectedControlsH(HorizontalAlignEnum align)
        {
            // Setting the value through the component's property descriptor, rather than assigning
            // it directly, lets a sited component's change be seen by the surface's change
            // service.
            foreach (DsControlBase c in SelectedControls()) SetProperty(c, "HorizontalAlign", align);
        }

        public void AlignSelectedControlsV(VerticalAlignEnum align)
        {
            foreach (DsControlBase c in SelectedControls()) SetProperty(c, "VerticalAlign", align);
        }

        /// <summary>Numbers the controls from start, tab by tab, row by row, left to right.</summary>
        public void ResetTabOrders(int start)
        {
            // Empty cells use no number. For example, with start 10, two controls in tab one's row
            // 0 and one control in tab two get 10, 11 and 12.
            int order = start;
            foreach (CTabPage page in Tabs)
                foreach (VCCell cell in Cells(page.Table).OrderBy(c => page.Table.GetCellPosition(c).Row).ThenBy(c => page.Table.GetCellPosition(c).Column))
                    if (cell.Control != null)
                        SetProperty(cell.Control, "TabOrder", order++);
        }

        /// <summary>Names each control after its attribute, or its type and number.</summary>
        public void RenameControls()
        {
            // The count per type goes up for every control, even those named after their
            // attribute. For example, three labels where the second has attributeName "Name"
            // become Label1, Name and Label3. Two controls with the same attribute name get the
            // same Id.
            Dictionary<ControlType, int> counts = new Dictionary<ControlType, int>();
            foreach (DsControlBase c in AllControls.ToList())
            {
                int n;
                counts[c.Type] = n = (counts.ContainsKey(c.Type) ? counts[c.Type] : 0) + 1;
                SetProperty(c, "Id", string.IsNullOrEmpty(c.AttributeName) ? c.Type.ToString() + n : c.AttributeName);
            }
        }
        #endregion

        #region Edit commands
        /// <summary>
        /// A command that is missing or disabled does nothing.
        /// </summary>
        public void InvokeMenuService(CommandID command)
        {
            MenuCommand c = menu.FindCommand(command);
            if (c != null && c.Enabled)
                c.Invoke();
        }

        /// <summary>
        /// Cut and Copy are always enabled or disabled together.
        /// </summary>
        public void SetEditEnabled(bool enable) { Enable(StandardCommands.Cut, enable); Enable(StandardCommands.Copy, enable); }
        public void SetDeleteEnabled(bool enable) { Enable(StandardCommands.Delete, enable); }
        public void SetPastEnabled(bool enable) { Enable(StandardCommands.Paste, enable); }

        void Enable(CommandID command, bool enable)
        {
            MenuCommand c = menu.FindCommand(command);
            if (c != null) c.Enabled = enable;
        }

        void Copy()
        {
            // Copies only the selected controls, not their cells or spans. Each control is written
            // with WriteControl, so its unedited source elements travel with it.
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("controls", Namespace);
            doc.AppendChild(root);
            foreach (DsControlBase c in SelectedControls())
                root.AppendChild(WriteControl(doc, c));
            Clipboard.SetData(ClipboardFormat, doc.OuterXml);
            // Raised even when nothing was selected, in which case an empty controls element is
            // stored.
            if (AfterCopyEvent != null) AfterCopyEvent(this, EventArgs.Empty);
        }

        /// <summary>Puts the copied controls into the selected empty cells, in order.</summary>
        void Paste()
        {
            // Any data under this format that is not a string is ignored.
            string xml = Clipboard.GetData(ClipboardFormat) as string;
            if (xml == null) return;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            // Target cells are the selected cells without a control, in selection order. Copied
            // controls beyond the number of empty cells are dropped, and if there are no empty
            // cells nothing is pasted.
            Queue<VCCell> empty = new Queue<VCCell>(SelectedCells().Where(c => c.Control == null));
            foreach (XmlElement e in Children(doc.DocumentElement, "control"))
                if (empty.Count > 0)
                {
                    VCCell cell = empty.Dequeue();
                    // ReadControl gives the pasted control a new component name, but the XML id
                    // comes along unchanged.
                    cell.Controls.Add(ReadControl(e));
                    Changes.OnComponentChanged(cell, null, null, null);
                }
        }

        /// <summary>Deletes the selected controls, or the selected tabs with all they hold.</summary>
        void Delete()
        {
            // Takes a snapshot because destroying components changes the selection. Selected cells
            // and any other components are left alone.
            foreach (object o in Selection.GetSelectedComponents().Cast<object>().ToList())
            {
                if (o is DsControlBase) host.DestroyComponent((DsControlBase)o);
                else if (o is CTabPage) DestroyTab((CTabPage)o);
            }
        }

        public bool isDataCopiedToClipboard() { return Clipboard.ContainsData(ClipboardFormat); }

        public void CleanClipboard()
        {
            // Clipboard.Clear empties the whole clipboard, not only this format, and it runs only
            // when this format is present.
            if (isDataCopiedToClipboard()) Clipboard.Clear();
        }
        #endregion

        #region Printing
        public void Print()
        {
            // Each dialog gets a fresh document from NewPrintDocument.
            using (PrintDialog dialog = new PrintDialog { Document = NewPrintDocument() })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    dialog.Document.Print();
        }

        public void PrintPreview()
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = NewPrintDocument() })
                dialog.ShowDialog(this);
        }

        public void PageSetup()
        {
            // The settings are kept only when the dialog ends with OK.
            using (PageSetupDialog dialog = new PageSetupDialog { Document = NewPrintDocument() })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    pageSettings = dialog.PageSettings;
        }

        /// <summary>Prints the designer view as it is shown.</summary>
        PrintDocument NewPrintDocument()
        {
            PrintDocument document = new PrintDocument();
            // Without a handler, the document name is empty.
            document.DocumentName = RequestDocumentName != null ? RequestDocumentName() : "";
            if (pageSettings != null) document.DefaultPageSettings = pageSettings;
            // Each print draws the designer view as a single bitmap at the top-left of the
            // margins, unscaled. HasMorePages is never set, so one page is printed.
            document.PrintPage += (s, e) =>
            {
                surface.Disposed += delegate { LeaveFocus(); };

            Control view = (Control)surface.View;
                // Max(1, ...) is used because a Bitmap with zero width or height cannot be
                // created.
                using (Bitmap image = new Bitmap(Math.Max(1, view.Width), Math.Max(1, view.Height)))
                {
                    view.DrawToBitmap(image, new Rectangle(0, 0, image.Width, image.Height));
                    e.Graphics.DrawImage(image, e.MarginBounds.Location);
                }
            };
            return document;
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Hands the focus to the tab control holding this card before its page goes: under Mono a tab control
        /// that gets the focus while its page is being removed reads a page that is no longer there.
        /// </summary>
        void LeaveFocus()
        {
            // Looks up from this control's parent to the nearest TabControl. If there is none,
            // nothing is done.
            Control tabControl = Parent;
            while (tabControl != null && !(tabControl is TabControl)) tabControl = tabControl.Parent;
            if (tabControl == null) return;
            // Every container above the tab control whose active control lies inside the tab
            // control gets the tab control itself as its active control.
            for (Control c = tabControl.Parent; c != null; c = c.Parent)
            {
                ContainerControl container = c as ContainerControl;
                if (container != null && container.ActiveControl != null && container.ActiveControl != tabControl && tabControl.Contains(container.ActiveControl))
                    container.ActiveControl = tabControl;
            }
        }

        CTabPage NewTab(string id, string caption)
        {
            // Created through the host so the page is sited, with names such as Tab1. The id and
            // caption are stored separately from that name.
            CTabPage page = (CTabPage)host.CreateComponent(typeof(CTabPage), Unique("Tab"));
            page.Id = id;
            page.Text = caption;
            TableLayoutPanel table = (TableLayoutPanel)host.CreateComponent(typeof(TableLayoutPanel), Unique("Table"));
            table.Dock = DockStyle.Fill;
            // Starts at 1x1. Callers either run Fill or set the counts themselves.
            table.ColumnCount = table.RowCount = 1;
            page.Controls.Add(table);
            tabs.TabPages.Add(page);
            return page;
        }

        void DestroyTab(CTabPage page)
        {
            TableLayoutPanel table = page.Table;
            // Cells are destroyed first, together with their controls, and the page is taken off
            // the tab control before the table and page are destroyed.
            foreach (VCCell cell in Cells(table).ToList())
                DestroyCell(cell);
            tabs.TabPages.Remove(page);
            host.DestroyComponent(table);
            host.DestroyComponent(page);
        }

        VCCell AddCell(TableLayoutPanel table, int column, int row, int columnSpan, int rowSpan)
        {
            VCCell cell = (VCCell)host.CreateComponent(typeof(VCCell), Unique("Cell"));
            // Placed at the given position first, then given its spans.
            table.Controls.Add(cell, column, row);
            table.SetColumnSpan(cell, columnSpan);
            table.SetRowSpan(cell, rowSpan);
            return cell;
        }

        void DestroyCell(VCCell cell)
        {
            // The control is destroyed before its cell, so both leave the host's container.
            if (cell.Control != null) host.DestroyComponent(cell.Control);
            host.DestroyComponent(cell);
        }

        /// <summary>Gives every position of the table that no cell covers an empty cell.</summary>
        void Fill(TableLayoutPanel table)
        {
            // A position counts as covered if any cell's area contains it, so positions under a
            // span get no new cell. For example, in a 2x2 table whose row 0 holds one cell
            // spanning 2 columns, cells are added only at (0,1) and (1,1).
            for (int r = 0; r < table.RowCount; r++)
                for (int c = 0; c < table.ColumnCount; c++)
                    if (!Cells(table).Any(cell => Area(table, cell).Contains(c, r)))
                        AddCell(table, c, r, 1, 1);
        }

        static TableLayoutPanel table(VCCell cell) { return (TableLayoutPanel)cell.Parent; }

        static IEnumerable<VCCell> Cells(TableLayoutPanel table)
        {
            // A null table gives no cells, so CurrentTabControls works even when there is no
            // current table.
            return table == null ? Enumerable.Empty<VCCell>() : table.Controls.OfType<VCCell>();
        }

        static Rectangle Area(TableLayoutPanel table, VCCell cell)
        {
            TableLayoutPanelCellPosition p = table.GetCellPosition(cell);
            // X and Y are the column and row, and the size is the span. Merging and Fill both rely
            // on this mapping.
            return new Rectangle(p.Column, p.Row, table.GetColumnSpan(cell), table.GetRowSpan(cell));
        }

        static int Line(TableLayoutPanel table, VCCell cell, bool rows)
        {
            return rows ? table.GetCellPosition(cell).Row : table.GetCellPosition(cell).Column;
        }

        List<DsControlBase> SelectedControls()
        {
            return Selection.GetSelectedComponents().OfType<DsControlBase>().ToList();
        }

        /// <summary>The selected cells, a selected control standing for its cell.</summary>
        List<VCCell> SelectedCells()
        {
            // A selected control is replaced by its cell, and Distinct counts a cell and its own
            // control once. The order follows the selection.
            return Selection.GetSelectedComponents().Cast<object>()
                .Select(o => o is DsControlBase ? ((DsControlBase)o).Cell : o as VCCell).Where(c => c != null).Distinct().ToList();
        }

        TableLayoutPanel CurrentTable()
        {
            // The first selected cell's table comes first, then the primarily selected tab, then
            // the shown tab.
            VCCell cell = SelectedCells().FirstOrDefault();
            if (cell != null) return (TableLayoutPanel)cell.Parent;
            CTabPage page = Selection.PrimarySelection as CTabPage ?? tabs.SelectedTab as CTabPage;
            return page == null ? null : page.Table;
        }

        IEnumerable<DsControlBase> CurrentTabControls()
        {
            TableLayoutPanel t = CurrentTable();
            return Cells(t).Select(c => c.Control).Where(c => c != null);
        }

        void SetProperty(object component, string name, object value)
        {
            // The name must be a property of the component's type.
            TypeDescriptor.GetProperties(component)[name].SetValue(component, value);
        }

        string Unique(string name)
        {
            // Takes the first free number counting from 1. If Cell1 and Cell2 exist the result is
            // Cell3, and a freed lower number is reused.
            int i = 1;
            while (host.Container.Components[name + i] != null) i++;
            return name + i;
        }

        static XmlElement Child(XmlElement e, string name)
        {
            // Matches the local name only, ignores the namespace, and returns the first match.
            return e == null ? null : e.ChildNodes.OfType<XmlElement>().FirstOrDefault(c => c.LocalName == name);
        }

        static IEnumerable<XmlElement> Children(XmlElement e, string name)
        {
            // ToList lets callers change the parent while walking the result.
            return e == null ? Enumerable.Empty<XmlElement>() : e.ChildNodes.OfType<XmlElement>().Where(c => c.LocalName == name).ToList();
        }

        static string Text(XmlElement e, string name)
        {
            XmlElement c = Child(e, name);
            return c == null ? null : c.InnerText;
        }

        static int Int(XmlElement e, string name)
        {
            int i;
            // Text that is missing or not an integer gives 0.
            return int.TryParse(Text(e, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : 0;
        }

        static XmlElement Add(XmlElement parent, string name)
        {
            return (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name, Namespace));
        }

        /// <summary>A new empty child in place of the old one.</summary>
        static XmlElement Replace(XmlElement parent, string name)
        {
            XmlElement old = Child(parent, name);
            XmlElement e = parent.OwnerDocument.CreateElement(name, Namespace);
            // The new element takes the old child's place. The old child's attributes and content
            // are dropped.
            if (old == null) parent.AppendChild(e); else parent.ReplaceChild(e, old);
            return e;
        }

        /// <summary>Sets the child's text, keeping its place and attributes; null removes it.</summary>
        static void SetText(XmlElement parent, string name, string value)
        {
            XmlElement c = Child(parent, name);
            // A null value removes the child, while a missing child is appended at the end.
            if (value == null) { if (c != null) parent.RemoveChild(c); return; }
            if (c == null) c = Add(parent, name);
            c.InnerText = value;
        }
        #endregion
    }
}
