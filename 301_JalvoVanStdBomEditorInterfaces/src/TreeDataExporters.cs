/*
 * Exports a tree given by a schema provider and a data provider, either to an XML file or to an
 * Excel worksheet. Both exporters walk the data provider's links from its root node and pass the
 * depth along, starting at 1 for the root's children. The XML exporter gathers all nodes and links
 * into memory, keyed by node identifier, and only then writes. The Excel exporter writes rows as
 * it walks, turns Excel COM failures into an export exception, and quits or releases the Excel
 * instance in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using global::JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using global::JalvoVan.Std.Bom.Exceptions;
using global::JalvoVan.Std.Bom.Interfaces;
using Excel = global::Microsoft.Office.Interop.Excel;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    /// <summary>
    /// Writes an exported tree as XML: the schema (node types, link type and their attributes), each node
    /// once with a generated pid, and the links between the pids, walking the data provider from its root.
    /// </summary>
    public class TreeDataXmlExporter : ITreeDataExporter
    {
        public void Export(IExportTreeSchemaProvider schemaProvider, IExportTreeDataProvider dataProvider, ITreeDataExporterSettings settings, string fileName)
        {
            // Maps identifier to node; a node reached by several links is stored once, and its pid
            // is reused in every link that names it.
            var nodes = new Dictionary<string, XmlTreeNode>();
            var links = new List<KeyValuePair<IExportTreeLink, int>>();
            XmlTreeNode root = Collect(dataProvider.RootNode, nodes);
            // Must run after the root is collected: links are looked up by identifier below, and
            // the root is the parent of the first level.
            CollectLinks(dataProvider, dataProvider.RootNode, 1, nodes, links);

            var xmlSettings = new XmlWriterSettings { Indent = true };
            using (XmlWriter writer = XmlWriter.Create(fileName, xmlSettings))
            {
                writer.WriteStartElement("BomView");
                writer.WriteAttributeString("root", root.PId);
                writer.WriteStartElement("Schema");
                foreach (IExportTreeNodeType nodeType in schemaProvider.TreeNodeTypes)
                    WriteType(writer, "NodeType", nodeType);
                if (schemaProvider.TreeLinkType != null)
                    WriteType(writer, "LinkType", schemaProvider.TreeLinkType);
                writer.WriteEndElement();
                writer.WriteStartElement("Nodes");
                foreach (XmlTreeNode node in nodes.Values)
                {
                    writer.WriteStartElement("Node");
                    writer.WriteAttributeString("pid", node.PId);
                    writer.WriteAttributeString("type", node.NodeType.Name);
                    writer.WriteAttributeString("id", node.Identifier);
                    WriteAttributes(writer, node.Attributes);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteStartElement("Links");
                foreach (var pair in links)
                {
                    writer.WriteStartElement("Link");
                    // Both ends are in the dictionary because CollectLinks collects each child
                    // before recording its link, and each parent is either the root or an earlier
                    // child.
                    writer.WriteAttributeString("parent", nodes[pair.Key.ParentNode.Identifier].PId);
                    writer.WriteAttributeString("child", nodes[pair.Key.ChildNode.Identifier].PId);
                    // The depth at which the link was found: 1 for links under the root, 2 for
                    // those under its children, and so on.
                    writer.WriteAttributeString("level", pair.Value.ToString());
                    WriteAttributes(writer, pair.Key.Attributes);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        private static XmlTreeNode Collect(IExportTreeNode node, Dictionary<string, XmlTreeNode> nodes)
        {
            XmlTreeNode xmlNode;
            // Returns the node already stored for this identifier, so a repeated part keeps the
            // first XmlTreeNode and its pid.
            if (!nodes.TryGetValue(node.Identifier, out xmlNode))
                nodes[node.Identifier] = xmlNode = new XmlTreeNode(node);
            return xmlNode;
        }

        private static void CollectLinks(IExportTreeDataProvider dataProvider, IExportTreeNode parent, int level,
            Dictionary<string, XmlTreeNode> nodes, List<KeyValuePair<IExportTreeLink, int>> links)
        {
            IExportTreeLink[] children = dataProvider.GetLinks(parent, level);
            if (children == null) return;
            foreach (IExportTreeLink link in children)
            {
                // Checked before Collect adds the child, because afterwards the child would always
                // be present.
                bool seen = nodes.ContainsKey(link.ChildNode.Identifier);
                Collect(link.ChildNode, nodes);
                // The link itself is recorded every time, so each use still appears in Links.
                // Skipping the re-expansion avoids duplicate subtrees and also stops the recursion
                // if a part contains itself.
                links.Add(new KeyValuePair<IExportTreeLink, int>(link, level));
                // A part used more than once is expanded only the first time.
                if (!seen) CollectLinks(dataProvider, link.ChildNode, level + 1, nodes, links);
            }
        }

        private static void WriteType(XmlWriter writer, string element, IExportTreeNodeType type)
        {
            writer.WriteStartElement(element);
            writer.WriteAttributeString("name", type.Name);
            foreach (IExportAttributeDefinition definition in type.AttributeDefinitions)
            {
                writer.WriteStartElement("Attribute");
                writer.WriteAttributeString("id", definition.Id);
                writer.WriteAttributeString("name", definition.Name);
                writer.WriteAttributeString("type", definition.Type.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private static void WriteAttributes(XmlWriter writer, IExportAttributesCollection attributes)
        {
            // Nodes or links without an attribute collection get no Value elements.
            if (attributes == null) return;
            foreach (IExportAttribute attribute in attributes)
            {
                writer.WriteStartElement("Value");
                writer.WriteAttributeString("id", attribute.AttributeDefinition.Id);
                // A null value is written as an empty element rather than omitted.
                writer.WriteString(attribute.Value == null ? string.Empty : attribute.Value.ToString());
                writer.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// Writes an exported tree into a new Excel worksheet: a header of the link type's attributes, then one
    /// row per link with its level ("*" per level) and values. With no file name Excel is left open and shown.
    /// </summary>
    public class TreeDataExcelExporter : ITreeDataExporter
    {
        private readonly IBomNlsErrorsTranslator errorTranslator;

        public TreeDataExcelExporter(IBomNlsErrorsTranslator errorTranslator)
        {
            this.errorTranslator = errorTranslator;
        }

        public void Export(IExportTreeSchemaProvider schemaProvider, IExportTreeDataProvider dataProvider, ITreeDataExporterSettings settings, string fileName)
        {
            Excel._Application excel = null;
            bool succeeded = false;
            try
            {
                excel = new Excel.ApplicationClass();
                // Suppresses Excel's dialogs, such as a prompt when SaveAs would overwrite a file.
                excel.DisplayAlerts = false;
                Excel.Workbook workbook = excel.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
                Excel.Worksheet sheet = (Excel.Worksheet)workbook.Sheets[1];
                // Sets the text number format for every cell, so values such as part numbers are
                // stored as written rather than converted to numbers or dates.
                sheet.Cells.NumberFormat = "@";
                // Attribute ids in header order; the id at index i fills column i + 2, because
                // column 1 holds the level.
                var columns = new List<string>();
                sheet.Cells[1, 1] = "Level";
                foreach (IExportAttributeDefinition definition in schemaProvider.TreeLinkType.AttributeDefinitions)
                {
                    columns.Add(definition.Id);
                    sheet.Cells[1, columns.Count + 1] = definition.Name;
                }
                // The header's row; ExportLinks increments before writing, so the first link lands
                // in row 2.
                int row = 1;
                ExportLinks(sheet, dataProvider, dataProvider.RootNode, 1, columns, ref row);
                // Excel is not quit on this path, so the instance keeps running after its COM
                // reference is released in finally.
                if (string.IsNullOrEmpty(fileName))
                {
                    excel.Visible = true;
                    excel.ScreenUpdating = true;
                }
                else
                {
                    sheet.SaveAs(fileName, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                    workbook.Close(false, Missing.Value, false);
                    excel.Quit();
                }
                // Set only after every step, so an exception from any earlier line makes finally
                // quit Excel.
                succeeded = true;
            }
            catch (COMException)
            {
                // Only COM failures become the export exception; other exceptions pass through
                // unchanged, though finally still quits and releases Excel.
                throw new TreeViewDataExportException((BomMessage)9612);
            }
            finally
            {
                if (excel != null && Marshal.IsComObject(excel))
                {
                    // On failure Excel is quit so no hidden instance remains.
                    if (!succeeded) try { excel.Quit(); } catch (COMException) { }
                    Marshal.ReleaseComObject(excel);
                }
            }
        }

        private static void ExportLinks(Excel.Worksheet sheet, IExportTreeDataProvider dataProvider, IExportTreeNode parent, int level, List<string> columns, ref int row)
        {
            IExportTreeLink[] links = dataProvider.GetLinks(parent, level);
            if (links == null) return;
            foreach (IExportTreeLink link in links)
            {
                row++;
                // Level 3 gives "***".
                sheet.Cells[row, 1] = new string('*', level);
                foreach (IExportAttribute attribute in link.Attributes)
                {
                    // Attributes whose id has no header column are left out; with headers A and B,
                    // an attribute B is at index 1 and goes to column 3.
                    int column = columns.IndexOf(attribute.AttributeDefinition.Id);
                    if (column >= 0) sheet.Cells[row, column + 2] = attribute.Value;
                }
                // Recurses with no check for parts already written, so a part used twice has its
                // subtree written under each use.
                ExportLinks(sheet, dataProvider, link.ChildNode, level + 1, columns, ref row);
            }
        }
    }
}
