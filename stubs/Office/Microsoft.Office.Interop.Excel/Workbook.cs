// Stand-in for Microsoft Excel's workbooks, sheets and cells (Microsoft.Office.Interop.Excel Workbooks, Workbook,
// Sheets, Worksheet, Range, Font, Borders): cell values, formats and custom document properties are kept in memory;
// SaveAs writes the workbook as an XML spreadsheet, whose cells and custom properties Open reads back; OpenXML reads a flat XML
// file into a list on a new sheet.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks : IEnumerable
    {
        readonly ApplicationClass app;
        readonly List<Workbook> items = new List<Workbook>();
        internal Workbooks(ApplicationClass app) { this.app = app; }
        internal Workbook Active { get { return items.Count == 0 ? null : items[items.Count - 1]; } }
        public int Count { get { return items.Count; } }
        public Workbook this[object Index] { get { return Index is string ? items.Find(w => w.Name == (string)Index) : items[Convert.ToInt32(Index) - 1]; } }

        public Workbook Add(object Template = null)
        {
            // Template is ignored. The name comes from the current count, so with Book1 and Book2
            // open and Book1 closed, the next is Book2 again, whereas Excel keeps counting through
            // the session.
            return Register(new Workbook(app, null, "Book" + (items.Count + 1)));
        }

        /// <summary>Opens a file as a workbook: one this stand-in saved with its sheets, cells and custom properties, another with one empty sheet.</summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null,
            object Editable = null, object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            if (!File.Exists(Filename)) throw new System.Runtime.InteropServices.COMException("'" + Filename + "' could not be found.", unchecked((int)0x800A03EC));
            Workbook wb = items.Find(w => string.Equals(w.FullName, Path.GetFullPath(Filename), StringComparison.OrdinalIgnoreCase));
            if (wb != null) return wb;
            // Of the options only ReadOnly is kept, as a flag that blocks no later save. Password,
            // Format and the rest are ignored.
            wb = new Workbook(app, Path.GetFullPath(Filename), null) { ReadOnly = ReadOnly is bool && (bool)ReadOnly };
            wb.Load();
            // The file joins RecentFiles on every open, while Excel adds it only when AddToMru is
            // true.
            app.RecentFiles.Add(wb.FullName);
            return Register(wb);
        }

        /// <summary>Imports a flat XML file as a list: each child of the root is a row, its child elements (or
        /// attributes) the columns, with the column names in row 1.</summary>
        public Workbook OpenXML(string Filename, object Stylesheets = null, object LoadOption = null)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Filename);
            Workbook wb = new Workbook(app, Path.GetFullPath(Filename), null);
            Worksheet sheet = (Worksheet)wb.Sheets[1];
            List<string> columns = new List<string>();
            int row = 1;
            foreach (XmlNode record in doc.DocumentElement.ChildNodes)
            {
                if (record.NodeType != XmlNodeType.Element) continue;
                row++;
                var fields = new List<XmlNode>();
                foreach (XmlAttribute a in record.Attributes) fields.Add(a);
                foreach (XmlNode n in record.ChildNodes) if (n.NodeType == XmlNodeType.Element) fields.Add(n);
                if (fields.Count == 0) fields.Add(record);
                foreach (XmlNode f in fields)
                {
                    int col = columns.IndexOf(f.Name) + 1;
                    if (col == 0) { columns.Add(f.Name); col = columns.Count; sheet.Cells[1, col] = f.Name; }
                    sheet.Cells[row, col] = f.InnerText;
                }
            }
            return Register(wb);
        }

        Workbook Register(Workbook wb) { items.Add(wb); app.OnOpen(wb); return wb; }
        internal void Remove(Workbook wb) { items.Remove(wb); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Workbook
    {
        readonly ApplicationClass app;
        readonly string bookName;
        internal Workbook(ApplicationClass app, string fullName, string name)
        {
            this.app = app; FullName = fullName; bookName = name; Saved = true;
            Sheets = new Sheets(this);
            Sheets.Add();
            CustomDocumentProperties = new DocumentProperties();
        }
        const string ss = "urn:schemas-microsoft-com:office:spreadsheet", o = "urn:schemas-microsoft-com:office:office";
        public string FullName { get; private set; }
        public string Name { get { return FullName == null ? bookName : System.IO.Path.GetFileName(FullName); } }
        public string Path { get { return FullName == null ? "" : System.IO.Path.GetDirectoryName(FullName); } }
        public bool ReadOnly { get; internal set; }
        /// <summary>
        /// Cell edits never clear this flag here, whereas Excel sets it to false when the workbook
        /// changes.
        /// </summary>
        public bool Saved { get; set; }
        public Sheets Sheets { get; private set; }
        public Sheets Worksheets { get { return Sheets; } }
        /// <summary>
        /// This is always the first sheet because no sheet is ever activated here, whereas Excel
        /// returns whichever sheet is active.
        /// </summary>
        public object ActiveSheet { get { return Sheets[1]; } }
        public ApplicationClass Application { get { return app; } }
        public object CustomDocumentProperties { get; private set; }

        public void Save() { SaveAs(FullName ?? System.IO.Path.Combine(Environment.CurrentDirectory, Name + ".xls")); }

        public void SaveAs(object Filename = null, object FileFormat = null, object Password = null, object WriteResPassword = null,
            object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange,
            object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            string file = System.IO.Path.GetFullPath((string)Filename);
            // With alerts on, saving over a different existing file throws instead of asking the
            // user as Excel does. With alerts off, the file is replaced, as in Excel.
            if (File.Exists(file) && app.DisplayAlerts == false) File.Delete(file);
            else if (File.Exists(file) && !string.Equals(file, FullName, StringComparison.OrdinalIgnoreCase))
                throw new System.Runtime.InteropServices.COMException("A file named '" + file + "' already exists.", unchecked((int)0x800A03EC));
            // FileFormat, the passwords and AccessMode are ignored, so whatever the extension, the
            // workbook is written as an XML spreadsheet.
            using (XmlWriter w = XmlWriter.Create(file, new XmlWriterSettings { Indent = true }))
            {
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", ss);
                w.WriteAttributeString("xmlns", "ss", null, ss);
                w.WriteStartElement("CustomDocumentProperties", o);
                foreach (DocumentProperty p in (DocumentProperties)CustomDocumentProperties)
                {
                    w.WriteStartElement(XmlConvert.EncodeLocalName(p.get_Name()), o);
                    w.WriteAttributeString("type", ((int)p.get_Type()).ToString());
                    w.WriteString(Convert.ToString(p.get_Value(), System.Globalization.CultureInfo.InvariantCulture));
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                foreach (Worksheet sheet in Sheets) sheet.Write(w, ss);
                w.WriteEndElement();
            }
            FullName = file; Saved = true; ReadOnly = false;
            // Any save adds the file to RecentFiles while Maximum is above zero, whereas Excel
            // adds it only when AddToMru is true.
            if (app.RecentFiles.Maximum > 0) app.RecentFiles.Add(file);
        }

        internal void Load()
        {
            XmlDocument x = new XmlDocument();
            try { x.Load(FullName); } catch (XmlException) { return; }
            XmlNamespaceManager ns = new XmlNamespaceManager(x.NameTable);
            ns.AddNamespace("ss", ss); ns.AddNamespace("o", o);
            DocumentProperties props = (DocumentProperties)CustomDocumentProperties;
            foreach (XmlElement p in x.SelectNodes("/ss:Workbook/o:CustomDocumentProperties/*", ns))
            {
                MsoDocProperties type = (MsoDocProperties)int.Parse(p.GetAttribute("type"));
                object value = p.InnerText;
                if (type == MsoDocProperties.msoPropertyTypeNumber) value = int.Parse(p.InnerText);
                else if (type == MsoDocProperties.msoPropertyTypeFloat) value = double.Parse(p.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                else if (type == MsoDocProperties.msoPropertyTypeBoolean) value = bool.Parse(p.InnerText);
                else if (type == MsoDocProperties.msoPropertyTypeDate) value = DateTime.Parse(p.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                props.Add(XmlConvert.DecodeName(p.LocalName), false, type, value);
            }
            int n = 0;
            foreach (XmlElement s in x.SelectNodes("/ss:Workbook/ss:Worksheet", ns))
            {
                Worksheet sheet = (Worksheet)(++n > Sheets.Count ? Sheets.Add() : Sheets[n]);
                sheet.Name = s.GetAttribute("Name", ss);
                foreach (XmlElement c in s.SelectNodes("ss:Table/ss:Column", ns))
                    sheet.columnWidths[int.Parse(c.GetAttribute("Index", ss))] = double.Parse(c.GetAttribute("Width", ss), System.Globalization.CultureInfo.InvariantCulture) / 5.25;
                foreach (XmlElement d in s.SelectNodes("ss:Table/ss:Row/ss:Cell/ss:Data", ns))
                    sheet.At(int.Parse(((XmlElement)d.ParentNode.ParentNode).GetAttribute("Index", ss)), int.Parse(((XmlElement)d.ParentNode).GetAttribute("Index", ss)), true).Value =
                        d.GetAttribute("Type", ss) == "Number" ? (object)double.Parse(d.InnerText, System.Globalization.CultureInfo.InvariantCulture) : d.InnerText;
            }
        }

        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            // Unless SaveChanges is true, the workbook closes unsaved and without a prompt, where
            // Excel would ask about unsaved changes.
            if (app.OnBeforeClose(this)) return;
            if (SaveChanges is bool && (bool)SaveChanges) { if (Filename is string) SaveAs(Filename); else Save(); }
            app.Workbooks.Remove(this);
        }
    }

    public class Sheets : IEnumerable
    {
        readonly Workbook book;
        readonly List<Worksheet> items = new List<Worksheet>();
        internal Sheets(Workbook book) { this.book = book; }
        public int Count { get { return items.Count; } }
        /// <summary>
        /// A name that matches no sheet gives null here, while Excel throws.
        /// </summary>
        public object this[object Index] { get { return Index is string ? items.Find(s => s.Name == (string)Index) : items[Convert.ToInt32(Index) - 1]; } }
        public object Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            // Before, After, Count and Type are ignored, and one worksheet is always appended at
            // the end, whereas Excel by default inserts it before the active sheet.
            Worksheet s = new Worksheet(book, "Sheet" + (items.Count + 1));
            items.Add(s);
            return s;
        }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Worksheet
    {
        internal class Cell { public object Value; public string NumberFormat; public bool Bold; public XlLineStyle LineStyle = XlLineStyle.xlLineStyleNone; }
        internal readonly SortedDictionary<long, Cell> cells = new SortedDictionary<long, Cell>();
        internal readonly Dictionary<int, double> columnWidths = new Dictionary<int, double>();
        internal string defaultNumberFormat = "General";
        internal const int Rows = 1048576, Columns = 16384;

        internal Worksheet(Workbook book, string name) { Parent = book; Name = name; }
        public string Name { get; set; }
        public Workbook Parent { get; private set; }
        public Range Cells { get { return new Range(this, 1, 1, Rows, Columns); } }

        internal Cell At(int row, int col, bool create)
        {
            long key = (long)row * Columns + col;
            Cell c;
            if (!cells.TryGetValue(key, out c) && create) cells[key] = c = new Cell();
            return c;
        }

        public void SaveAs(string Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
            object ReadOnlyRecommended = null, object CreateBackup = null, object AddToMru = null, object TextCodepage = null,
            object TextVisualLayout = null, object Local = null)
        {
            // This saves the whole workbook in the XML format and ignores every argument but the
            // name. Excel saves just this sheet when FileFormat is a single-sheet format such as
            // CSV.
            Parent.SaveAs(Filename);
        }

        internal void Write(XmlWriter w, string ss)
        {
            w.WriteStartElement("Worksheet", ss);
            w.WriteAttributeString("ss", "Name", ss, Name);
            w.WriteStartElement("Table", ss);
            foreach (var cw in new SortedDictionary<int, double>(columnWidths))
            {
                w.WriteStartElement("Column", ss);
                w.WriteAttributeString("ss", "Index", ss, cw.Key.ToString());
                w.WriteAttributeString("ss", "Width", ss, (cw.Value * 5.25).ToString(System.Globalization.CultureInfo.InvariantCulture));
                w.WriteEndElement();
            }
            int openRow = 0;
            foreach (var kv in cells)
            {
                if (kv.Value.Value == null) continue;
                int row = (int)(kv.Key / Columns), col = (int)(kv.Key % Columns);
                if (row != openRow)
                {
                    if (openRow != 0) w.WriteEndElement();
                    w.WriteStartElement("Row", ss); w.WriteAttributeString("ss", "Index", ss, row.ToString()); openRow = row;
                }
                w.WriteStartElement("Cell", ss);
                w.WriteAttributeString("ss", "Index", ss, col.ToString());
                w.WriteStartElement("Data", ss);
                w.WriteAttributeString("ss", "Type", ss, kv.Value.Value is double ? "Number" : "String");
                w.WriteString(Convert.ToString(kv.Value.Value, System.Globalization.CultureInfo.InvariantCulture));
                w.WriteEndElement(); w.WriteEndElement();
            }
            if (openRow != 0) w.WriteEndElement();
            w.WriteEndElement(); w.WriteEndElement();
        }
    }

    /// <summary>A block of cells; indexing it by (row, column) gives the cell relative to its top left corner.</summary>
    public class Range
    {
        readonly Worksheet sheet;
        readonly int r1, c1, r2, c2;
        internal Range(Worksheet sheet, int r1, int c1, int r2, int c2) { this.sheet = sheet; this.r1 = r1; this.c1 = c1; this.r2 = r2; this.c2 = c2; }

        bool WholeSheet { get { return r1 == 1 && c1 == 1 && r2 == Worksheet.Rows && c2 == Worksheet.Columns; } }

        /// <summary>Getting gives the one-cell Range; setting stores the value in that cell.</summary>
        public object this[object RowIndex, object ColumnIndex = null]
        {
            get { return Cell(RowIndex, ColumnIndex); }
            set { Cell(RowIndex, ColumnIndex).Value2 = value is Range ? ((Range)value).Value2 : value; }
        }

        Range Cell(object row, object col)
        {
            int r = r1 + Convert.ToInt32(row) - 1, c = c1 + (col == null ? 0 : Convert.ToInt32(col) - 1);
            return new Range(sheet, r, c, r, c);
        }

        IEnumerable<Worksheet.Cell> Each(bool create)
        {
            for (int r = r1; r <= r2; r++)
                for (int c = c1; c <= c2; c++)
                {
                    Worksheet.Cell cell = sheet.At(r, c, create);
                    if (cell != null) yield return cell;
                }
        }

        /// <summary>The top left cell's value. A text that reads as a number is stored as a number unless the cell is
        /// formatted as text ("@").</summary>
        public object Value2
        {
            // For a multi-cell range only the top left cell is read, while Excel returns a
            // two-dimensional array of all the values.
            get { Worksheet.Cell c = sheet.At(r1, c1, false); return c == null ? null : c.Value; }
            set
            {
                foreach (Worksheet.Cell c in Each(true))
                {
                    double d;
                    string text = value as string;
                    bool asText = (c.NumberFormat ?? sheet.defaultNumberFormat) == "@";
                    c.Value = text != null && !asText && double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out d) ? d : value;
                }
            }
        }

        public object NumberFormat
        {
            get { Worksheet.Cell c = sheet.At(r1, c1, false); return c != null && c.NumberFormat != null ? c.NumberFormat : sheet.defaultNumberFormat; }
            set
            {
                if (WholeSheet) { sheet.defaultNumberFormat = (string)value; foreach (var c in sheet.cells.Values) c.NumberFormat = null; }
                else foreach (Worksheet.Cell c in Each(true)) c.NumberFormat = (string)value;
            }
        }

        /// <summary>Width of the first column in characters (Excel's standard width 8.43 when unset).</summary>
        public object ColumnWidth
        {
            get { double w; return sheet.columnWidths.TryGetValue(c1, out w) ? w : 8.43; }
            set { for (int c = c1; c <= c2; c++) sheet.columnWidths[c] = Convert.ToDouble(value); }
        }

        public Font Font { get { return new Font(this); } }
        public Borders Borders { get { return new Borders(this); } }

        internal bool AllBold { get { foreach (var c in Each(false)) if (!c.Bold) return false; return sheet.At(r1, c1, false) != null; } set { foreach (var c in Each(true)) c.Bold = value; } }
        internal XlLineStyle Line { get { var c = sheet.At(r1, c1, false); return c == null ? XlLineStyle.xlLineStyleNone : c.LineStyle; } set { foreach (var c in Each(true)) c.LineStyle = value; } }
    }

    public class Font
    {
        readonly Range range;
        internal Font(Range range) { this.range = range; }
        public object Bold { get { return range.AllBold; } set { range.AllBold = Convert.ToBoolean(value); } }
    }

    public class Borders
    {
        readonly Range range;
        internal Borders(Range range) { this.range = range; }
        public object LineStyle { get { return range.Line; } set { range.Line = (XlLineStyle)Convert.ToInt32(value); } }
    }
}
