/*
 * Exports a two-level tree with TreeViewDataExcelExporter to a temporary file, then reads the
 * saved SpreadsheetML back with XPath. ShownTree supplies the root, its children and the exported
 * columns. Row fills each node's display attributes, keyed by column id. The test flattens each
 * ss:Row into one pipe-joined string and compares the whole sequence, so the header, the cell
 * order and the level marks are all checked at once.
 */
using System.Collections;
using System.IO;
using JalvoVan.Std.Bom.Editor.UI.Logic;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI;
using JalvoVan.Std.Bom.UI.Logic;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using Xunit;

namespace Enterprise.Tests.Part120
{
    public class ExcelExportTests
    {
        /// <summary>
        /// The same self-typed string attribute fake as in the editor tests, so
        /// DisplayAttributeDefinition can be built without a data model.
        /// </summary>
        class Attribute : IAttributeDefinition, IAttributeType
        {
            public Attribute(string name) { Name = name; }
            public string Name { get; private set; }
            public IAttributeType AttributeType { get { return this; } }
            public AttributeTypeEnum Type { get { return AttributeTypeEnum.String; } }
            public bool IsReadOnly { get { return false; } }
            public bool IsPrimaryKey { get { return false; } }
            public bool IsServiceAttribute { get { return false; } }
        }

        class Row : IDisplayNode
        {
            public Row(IDisplayAttributeDefinition[] definitions, params object[] values)
            {
                DisplayAttributeDefinitions = definitions;
                DisplayAttributes = new Hashtable();
                // Values are matched to definitions by position and stored under each definition's
                // Id. Row(Columns, "A-100", "") stores Number as "A-100" and Quantity as an empty
                // string; more values than definitions would index past the array.
                for (int i = 0; i < values.Length; i++) DisplayAttributes[definitions[i].Id] = values[i];
            }
            public IDictionary DisplayAttributes { get; private set; }
            public IDisplayAttributeDefinition[] DisplayAttributeDefinitions { get; private set; }
            /// <summary>
            /// Returns the same instance.
            /// </summary>
            public IDisplayNode Clone() { return this; }
        }

        // The shown tree view: an assembly with one bolt, exported with level marks.
        class ShownTree : IExportDataProvider
        {
            public IDisplayAttributeDefinition[] Columns = {
                new DisplayAttributeDefinition(null, new Attribute("TDM_ID"), "Number", null, null),
                new DisplayAttributeDefinition(null, new Attribute("TDM_QUANTITY"), "Quantity", null, null) };
            public TreeViewNode Root, Bolt;
            public ShownTree()
            {
                Root = new TreeViewNode(new Row(Columns, "A-100", ""), null, null, "0");
                Bolt = new TreeViewNode(new Row(Columns, "B-7", "4"), null, null, "0.0");
            }
            public ITreeViewNode ExportRoot { get { return Root; } }
            /// <summary>
            /// The root is recognized by reference, and only it has children, so the exported tree
            /// is exactly two levels deep.
            /// </summary>
            public ITreeViewNode[] GetChildren(ITreeViewNode node) { return node == Root ? new ITreeViewNode[] { Bolt } : new ITreeViewNode[0]; }
            public IDisplayAttributeDefinition[] ExportedAttributeDefinitions { get { return Columns; } }
            /// <summary>
            /// True asks the exporter for the level column; the expected rows mark the root with
            /// one star and the bolt with two.
            /// </summary>
            public bool showLevelIndication { get { return true; } }
            public void ClearCache() { }
        }

        [Fact]
        public void ExportToExcelWritesHeadersAndOneRowPerNodeWithItsLevel()
        {
            // A GUID in the name keeps parallel or repeated runs from sharing a file.
            string file = Path.Combine(Path.GetTempPath(), "bom-export-" + System.Guid.NewGuid().ToString("N") + ".xls");
            new TreeViewDataExcelExporter(null).Export(new ShownTree(), null, file);

            // The workbook as Excel saved it (SpreadsheetML): the cell texts row by row.
            var xml = new System.Xml.XmlDocument();
            xml.Load(file);
            // The file is removed as soon as it is loaded, before the assertions, so a failing
            // assertion leaves no file behind.
            File.Delete(file);
            var ns = new System.Xml.XmlNamespaceManager(xml.NameTable);
            // SpreadsheetML elements sit in this namespace, so the XPath queries need the ss
            // prefix to match anything.
            ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            var rows = new System.Collections.Generic.List<string>();
            foreach (System.Xml.XmlNode row in xml.SelectNodes("//ss:Row", ns))
            {
                var cells = new System.Collections.Generic.List<string>();
                // An empty Data element still adds an empty string, which is why the root's row
                // ends with a trailing pipe for its empty quantity.
                foreach (System.Xml.XmlNode data in row.SelectNodes("ss:Cell/ss:Data", ns)) cells.Add(data.InnerText);
                rows.Add(string.Join("|", cells));
            }
            // Expected: the header row first, then one row per node in tree order.
            Assert.Equal(new[] { "Level|Number|Quantity", "*|A-100|", "**|B-7|4" }, rows);
        }
    }
}
