/*
 * Stores background colours for the summary view, both for whole nodes and for named columns of a
 * node, and returns them when painting. Node colours live in one table. Column colours live in a
 * nested table keyed by node and then by column name. A column lookup uses the column colour when
 * one is stored. Otherwise it falls back to the node colour, and failing that to Color.Empty. A
 * selected row always gets Color.Empty.
 */
using System;
using System.Collections;
using System.Drawing;
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.JalvoVan
{
	public class SummaryViewNodePainterLogic : ISummaryViewNodePainterLogic, ITreeViewBackgroundColorPainterLogic
	{
		private Hashtable backgroundColorByNode;
		private Hashtable backgroundColorForColumn;

		public SummaryViewNodePainterLogic()
		{
			backgroundColorByNode = new Hashtable();
			backgroundColorForColumn = new Hashtable();
		}

		public void SaveBackgroundColorForNode(INode node, Color color)
		{
			// Both branches store under the same object, since casting a reference to ILink does
			// not change the key.
			if (node is ILink)
			{
				ILink key = (ILink) node;
				backgroundColorByNode[key] = color;
			}
			else
			{
				backgroundColorByNode[node] = color;
			}
		}

		public void SaveBackgroundColorForQuantityColumn(INode node, Color color)
		{
			SaveBackgroundColorForColumn(node,"TDM_QUANTITY", color);
		}

		public void SaveBackgroundColorForColumn(INode node, string columnName, Color color)
		{
			Hashtable columnNameToColor;
			object key = node;
			if (node is ILink)
			{
				ILink link = (ILink) node;
				key = link;
			}

			if (backgroundColorForColumn.ContainsKey(key))
			{
				columnNameToColor = (Hashtable) backgroundColorForColumn[key];
			}
			else
			{
				columnNameToColor = new Hashtable();
			}
			// The first colour saved for a column wins; for example, saving red then blue for the
			// quantity column keeps red.
			if (!columnNameToColor.ContainsKey(columnName))
			{
				columnNameToColor.Add(columnName, color);
			}
			// Reassigning stores a newly created inner table; for an existing one it is the same
			// object.
			backgroundColorForColumn[key] = columnNameToColor;
		}

		public Color GetBackgroundColorForNode(INode node)
		{
			if (node is ILink)
			{
				ILink link = (ILink)node;
                if ((link != null) && (backgroundColorByNode.Contains(link)))
				{
					return (Color) backgroundColorByNode[link];
				}
			}
			else if ((node != null) && (backgroundColorByNode.Contains(node)))
			{
					return (Color) backgroundColorByNode[node];
			}

			return Color.Empty;
		}

		public Color GetBackgroundColorForColumn(INode node, string columnName, bool isRowSelected)
		{
			// A selected row gets Color.Empty whatever colours are stored.
			if (isRowSelected)
			{
				return Color.Empty;
			}

			Color color = GetBackgroundColorForNode(node);
			Hashtable columnNameToColor;
			if (node is ILink)
			{
				ILink link = (ILink) node;
				// Hashtable's indexer gives null for a missing key, which leaves the node colour
				// in place.
				columnNameToColor = (Hashtable) backgroundColorForColumn[link];
			}
			else
			{
				columnNameToColor = (Hashtable) backgroundColorForColumn[node];
			}

			// Without a colour for this column, the node's own colour or Color.Empty is returned.
			if (columnNameToColor != null && columnNameToColor.ContainsKey(columnName))
			{
				color = (Color) columnNameToColor[columnName];
			}
			return color;
		}
	}
}
