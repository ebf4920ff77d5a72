/*
 * Runs the export-to-XML command over a small tree that plays both the schema provider and the
 * data provider, then checks the BomView document it wrote. ExportToFile only replaces the save
 * dialog with a fixed path. The root uses the bolt part through two links. The written file should
 * therefore list each part once under Nodes and every link under Links, each link naming the bolt
 * by its pid. The test also expects the tree's cache to have been cleared twice.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using JalvoVan.Std.Bom.Editor.UI.Logic.Actions;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using Xunit;

namespace Enterprise.Tests.Part120
{
    public class ExportTests
    {
        /// <summary>
        /// Name simply echoes Id, and every definition is a string type.
        /// </summary>
        class Def : IExportAttributeDefinition
        {
            public Def(string id) { Id = id; }
            public string Id { get; private set; }
            public string Name { get { return Id; } }
            public AttributeTypeEnum Type { get { return AttributeTypeEnum.String; } }
        }

        class Defs : List<IExportAttributeDefinition>, IExportAttributeDefinitionsCollection
        {
            /// <summary>
            /// List.Find returns null when no definition has the id, so an unknown id gives null
            /// rather than an exception.
            /// </summary>
            public IExportAttributeDefinition this[string id] { get { return Find(d => d.Id == id); } }
        }

        class Type : IExportTreeLinkType
        {
            public string Name { get; set; }
            public IExportAttributeDefinitionsCollection AttributeDefinitions { get; set; }
            public IExportTreeNodeTypesCollection ParentNodeTypes { get { return null; } }
            public IExportTreeNodeTypesCollection ChildNodeTypes { get { return null; } }
        }

        class Types : List<IExportTreeNodeType>, IExportTreeNodeTypesCollection
        {
            /// <summary>
            /// Looks a type up by Name, with null when there is no match.
            /// </summary>
            public IExportTreeNodeType this[string name] { get { return Find(t => t.Name == name); } }
        }

        class Attr : IExportAttribute
        {
            public IExportAttributeDefinition AttributeDefinition { get; set; }
            public object Value { get; set; }
        }

        class Values : List<IExportAttribute>, IExportAttributesCollection
        {
            /// <summary>
            /// Gives the value of the attribute with that id, or null when there is none, so a
            /// missing attribute and a stored null look the same.
            /// </summary>
            public object this[string id] { get { var a = Find(v => v.AttributeDefinition.Id == id); return a == null ? null : a.Value; } }
        }

        class Part : IExportTreeNode
        {
            public string Identifier { get; set; }
            public IExportTreeNodeType NodeType { get; set; }
            public IExportAttributesCollection Attributes { get; set; }
        }

        class Link : IExportTreeLink
        {
            public IExportTreeLinkType LinkType { get; set; }
            public IExportAttributesCollection Attributes { get; set; }
            public IExportTreeNode ParentNode { get; set; }
            public IExportTreeNode ChildNode { get; set; }
        }

        // The shown tree: an assembly using a bolt twice (two links, one part).
        class Tree : IExportTreeSchemaProvider, IExportTreeDataProvider
        {
            /// <summary>
            /// Parts carry only TDM_ID and links only TDM_QUANTITY, so each exported element has a
            /// single Value.
            /// </summary>
            public readonly Type PartType = new Type { Name = "Part", AttributeDefinitions = new Defs { new Def("TDM_ID") } };
            public readonly Type LinkType = new Type { Name = "Uses", AttributeDefinitions = new Defs { new Def("TDM_QUANTITY") } };
            public Part Root, Bolt;
            /// <summary>
            /// Counts ClearCache calls; one Execute is expected to make two of them.
            /// </summary>
            public int Cleared;
            public Tree()
            {
                Root = MakePart("A-100"); Bolt = MakePart("B-7");
            }
            /// <summary>
            /// Each part's TDM_ID value equals its identifier, which the last assertion reads back
            /// from the bolt's node.
            /// </summary>
            Part MakePart(string id) { return new Part { Identifier = id, NodeType = PartType, Attributes = new Values { new Attr { AttributeDefinition = PartType.AttributeDefinitions["TDM_ID"], Value = id } } }; }
            /// <summary>
            /// Every link made here has Root as its parent.
            /// </summary>
            Link MakeLink(IExportTreeNode child, int quantity) { return new Link { LinkType = LinkType, ParentNode = Root, ChildNode = child, Attributes = new Values { new Attr { AttributeDefinition = LinkType.AttributeDefinitions["TDM_QUANTITY"], Value = quantity } } }; }
            public IExportTreeNodeTypesCollection TreeNodeTypes { get { return new Types { PartType }; } }
            public IExportTreeLinkType TreeLinkType { get { return LinkType; } }
            public IExportTreeNode RootNode { get { return Root; } }
            /// <summary>
            /// The level is ignored. The root yields two links to the bolt, with quantities 4 and
            /// 2; every other node yields none. New Link objects are built on each call, so
            /// repeated calls return distinct instances with equal content.
            /// </summary>
            public IExportTreeLink[] GetLinks(IExportTreeNode parent, int level) { return parent == Root ? new IExportTreeLink[] { MakeLink(Bolt, 4), MakeLink(Bolt, 2) } : new IExportTreeLink[0]; }
            public void ClearCache() { Cleared++; }
        }

        // The command with the file the user picked in its save dialog.
        class ExportToFile : ExportTreeToXmlAction
        {
            readonly string file;
            /// <summary>
            /// The same tree goes to the base as both providers, with null for the other two
            /// arguments.
            /// </summary>
            public ExportToFile(Tree tree, string file) : base(tree, tree, null, null) { this.file = file; }
            /// <summary>
            /// Returning a fixed path bypasses the save dialog the command would otherwise show.
            /// </summary>
            protected override string GetExportFileName() { return file; }
        }

        [Fact]
        public void ExportBomViewToXmlWritesNodesOnceAndEveryLink()
        {
            string file = Path.Combine(Path.GetTempPath(), "bom-export-" + System.Guid.NewGuid().ToString("N") + ".xml");
            var tree = new Tree();
            var action = new ExportToFile(tree, file);
            Assert.Equal("stdExportBomViewToXml", action.ID);
            action.Execute();

            var xml = new XmlDocument();
            xml.Load(file);
            File.Delete(file);
            Assert.Equal(2, tree.Cleared);
            XmlNodeList nodes = xml.SelectNodes("/BomView/Nodes/Node");
            // Root and Bolt appear once each, even though Bolt is reached through two links.
            Assert.Equal(2, nodes.Count);
            // Links refer to nodes by this pid, not by the identifier, so the pid is read from the
            // bolt's node first.
            string boltPid = xml.SelectSingleNode("/BomView/Nodes/Node[@id='B-7']/@pid").Value;
            XmlNodeList links = xml.SelectNodes("/BomView/Links/Link");
            Assert.Equal(2, links.Count);
            Assert.All(links.Cast<XmlElement>(), l => Assert.Equal(boltPid, l.GetAttribute("child")));
            // The first link carries 4, so the test expects links in the order GetLinks returned
            // them.
            Assert.Equal("4", links[0].SelectSingleNode("Value[@id='TDM_QUANTITY']").InnerText);
            Assert.Equal("B-7", xml.SelectSingleNode("/BomView/Nodes/Node[@id='B-7']/Value[@id='TDM_ID']").InnerText);
        }
    }
}
