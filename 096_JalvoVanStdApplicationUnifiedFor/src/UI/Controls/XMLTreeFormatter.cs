/*
 * Renders an XML document as a tree of tag strings in a TreeView. FormatXML clears the tree, walks
 * the document from its first child, and then empties the caller's document with RemoveAll.
 * ReadNode walks a run of siblings, adding element and text nodes and recursing into element
 * children.
 */
using System.Xml;
using System.Windows.Forms;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI.UI.Controls
{
   internal class XMLTreeFormatter
   {
      //Used for re-testing my own XML structure
      public static void FormatXML(XmlDocument xml, TreeView tree)
      {
         tree.Nodes.Clear();
         tree.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         XmlNode node = xml.FirstChild;
         ReadNode(node, tree.Nodes);
         xml.RemoveAll();
         xml = null;
      }

      private static void ReadNode(XmlNode node, TreeNodeCollection tree)
      {
         TreeNode Node = null;
         TreeNode TextNode = null;

         while (node != null)
         {
            string tagname = string.Format("<{0}>", node.Name);
            string endtagname = string.Format("</{0}>", node.Name);
            string tagnamecontents = string.Format("<{0}></{0}>", node.Name);


            // Nodes that are neither elements nor text get no tree node of their own.
            switch (node.NodeType)
            {
               case XmlNodeType.Element:
                  // An element whose first child is text is shown on one line, such as <b>x</b>,
                  // and its other children are not listed. An element with no children is shown as
                  // <c></c>.
                  if (node.HasChildNodes)
                  {
                     if (node.FirstChild is XmlText)
                     {
                        string text = string.Format("<{0}>{1}</{0}>", node.Name, node.FirstChild.Value);
                        Node = new TreeNode(text);
                     }
                     else
                     {
                        Node = new TreeNode(tagname);
                     }
                  }
                  else
                  {
                     Node = new TreeNode(tagnamecontents);
                  }

                  Node.ForeColor = System.Drawing.Color.Black;
                  tree.Add(Node);
                  break;

               case XmlNodeType.Text:
                  string nodeValue = string.Format("{0}", node.Value);
                  TextNode = new TreeNode(nodeValue);
                  TextNode.ForeColor = System.Drawing.Color.Black;
                  nodeValue = string.Format("{0}", node.Value);
                  tree.Add(TextNode);
                  break;
            }

            // The children of an element with element children are nested under its opening-tag
            // node, and a closing-tag node follows at the same level. For example, <a><c/></a>
            // gives <a> holding <c></c>, then </a>.
            if (node.HasChildNodes)
            {
               if (Node != null && !(node.FirstChild is XmlText))
               {
                  ReadNode(node.FirstChild, Node.Nodes);

                  Node = new TreeNode(endtagname);
                  Node.ForeColor = System.Drawing.Color.Black;
                  tree.Add(Node);
               }
            }

            node = node.NextSibling;
         }
      }
   }
}
