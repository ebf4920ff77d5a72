/*
 * Stores background colors for a summary view and answers which color each cell should be painted
 * with. One table maps a node to its row color; the other maps a node to a nested table of column
 * name to color. GetBackgroundColorForColumn starts from the row color and replaces it when that
 * node has a color saved for the column. Both tables use the node object itself as the key, so a
 * link is looked up by its own identity and equality.
 */
using System;
using System.Collections;
using System.Drawing;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	public class SummaryViewNodePainterLogic : Interfaces.ISummaryViewNodePainterLogic
	{
		private readonly string quantityAttributeID;
		private Hashtable backgroundColorByNode;
		private Hashtable backgroundColorForColumn;

        public SummaryViewNodePainterLogic(string quantityAttributeID)
		{
			this.quantityAttributeID = quantityAttributeID;

			backgroundColorByNode = new Hashtable();
			backgroundColorForColumn = new Hashtable();
		}

		#region ISummaryViewNodePainterLogic Members

		public void SaveBackgroundColorForNode(INode node, Color color)
		{
			if (node is ILink)
			{
				ILink link = (ILink)node;
				backgroundColorByNode[link] = color;
			}
			else
			{
				backgroundColorByNode[node] = color;
			}
		}

        public void SaveBackgroundColorForQuantityColumn(INode node, Color color)
		{
            // The quantity column is the one named by the attribute ID given to the constructor.
            SaveBackgroundColorForColumn(node, quantityAttributeID, color);
        }

        public void SaveBackgroundColorForColumn(INode node, string columnName, Color color)
        {
            Hashtable hashtable;

            object key = node;
            if (node is ILink)
            {
                ILink link = (ILink)node;
                key = link;
            }
            if (backgroundColorForColumn.ContainsKey(key))
            {
                hashtable = (Hashtable)backgroundColorForColumn[key];
            }
            else
            {
                hashtable = new Hashtable();
            }

            // The first color saved for a node and column wins, and later saves for the same pair
            // are ignored, unlike SaveBackgroundColorForNode, which overwrites.
            if (!hashtable.ContainsKey(columnName))
            {
                hashtable.Add(columnName, color);
            }

            // This write is needed only when the nested table was newly created, because an
            // existing one is already stored under the key.
            backgroundColorForColumn[key] = hashtable;
        }

		public Color GetBackgroundColorForNode(INode node)
		{
			if (node is ILink)
			{
				ILink link = (ILink)node;
				if (link != null && backgroundColorByNode.Contains(link))
				{
					return (Color)backgroundColorByNode[link];
				}
			}
			else if (node != null && backgroundColorByNode.Contains(node))
			{
				return (Color)backgroundColorByNode[node];
			}
			// Color.Empty is returned for a null node or a node with no saved color.
			return Color.Empty;
        }

        public Color GetBackgroundColorForColumn(INode node, string columnName, bool isRowSelected)
        {
            if (isRowSelected)
            {
                // Selected rows get Color.Empty, so saved colors never override the selection
                // look.
                return Color.Empty;
            }
            Color color = GetBackgroundColorForNode(node);

            Hashtable hashtable;
            if (node is ILink)
            {
                ILink link = (ILink)node;
                hashtable = (Hashtable)backgroundColorForColumn[link]; 
            }
            else
            {
                hashtable = (Hashtable)backgroundColorForColumn[node];
            }

            // For example, with Yellow saved for the node and Red saved for its quantity column,
            // the quantity cell returns Red and every other cell returns Yellow.
            if (hashtable != null && hashtable.ContainsKey(columnName))
            {
                color = (Color)hashtable[columnName];
            }
            return color;
		}

		#endregion
	}
}
