// The renderer of frames: the visible children laid out in a table by their grid constraints
// (GC x, y = column and row, w, h = the cells spanned). A child without constraints goes on a new
// row below the others.
using com.quavanex.catjdialog;

namespace com.quavanex.catjdialog.catjdghtml
{
	public class CATFrame_html : CATHTMLWidgetRenderer
	{
		/// <summary>
		/// The result runs parallel to iChildren. The first pass finds the first free row below all
		/// constrained cells, with each height counted as at least 1. For example, with cells at
		/// y=0,h=1 and y=1,h=2, nextRow is 3, so two unconstrained children take (0,3) and (0,4),
		/// one cell each.
		/// </summary>
		private static GC[] layout(CATFrame iFrame, CATDialog[] iChildren)
		{
			GC[] cells = new GC[iChildren.Length];
			int nextRow = 0;
			for (int i = 0; i < iChildren.Length; i++)
				if (iFrame.getConstraints(iChildren[i]) != null)
					nextRow = System.Math.Max(nextRow, iFrame.getConstraints(iChildren[i]).y + System.Math.Max(1, iFrame.getConstraints(iChildren[i]).h));
			for (int i = 0; i < iChildren.Length; i++)
				cells[i] = iFrame.getConstraints(iChildren[i]) ?? new GC(0, nextRow++, 1, 1, 0, 0);
			return cells;
		}

		/// <summary>
		/// Only visible children that have an "html" renderer are kept, so that render and
		/// computeSize index the same list as layout.
		/// </summary>
		private static CATDialog[] visibleChildren(CATDialog iDialog)
		{
			java.util.Vector v = new java.util.Vector();
			for (java.util.Enumeration e = iDialog.getChildren(); e.hasMoreElements(); )
			{
				CATDialog child = (CATDialog)e.nextElement();
				if (child.getVisibility() && child.getExtension("html") != null)
					v.addElement(child);
			}
			CATDialog[] children = new CATDialog[v.size()];
			v.copyInto(children);
			return children;
		}

		public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
		{
			CATDialog[] children = visibleChildren(iDialog);
			GC[] cells = layout((CATFrame)iDialog, children);
			// Rows are counted from the starting row of each cell, so a rowspan reaching below the
			// last starting row adds no row.
			int rows = 0;
			foreach (GC c in cells)
				rows = System.Math.Max(rows, c.y + 1);
			iDocumentWriter.write("<table border=0 cellspacing=2 cellpadding=0");
			CATHTMLUtilities.writeDebugTableBorderTags(iRenderer, iDocumentWriter, iDialog);
			iDocumentWriter.writeln(">");
			for (int row = 0; row < rows; row++)
			{
				iDocumentWriter.write("<tr>");
				// Each row walks its columns until no cell starts at this column or to the right
				// of it. A column covered by a span from an earlier cell writes nothing, because
				// its <td> already covers it. Any other gap writes an empty <td> to keep the
				// columns aligned. For example, a child at (0,0) with w=2 leaves column 1 of row 0
				// without a tag.
				for (int col = 0; ; col++)
				{
					// When two children share a position, FindIndex returns the first, and only
					// that one is rendered.
					int i = System.Array.FindIndex(cells, c => c.y == row && c.x == col);
					if (i < 0 && System.Array.FindIndex(cells, c => c.y == row && c.x > col) < 0)
						break;
					if (i < 0)
					{
						if (System.Array.FindIndex(cells, c => c.x <= col && col < c.x + System.Math.Max(1, c.w) && c.y <= row && row < c.y + System.Math.Max(1, c.h)) < 0)
							iDocumentWriter.write("<td></td>");
						continue;
					}
					// The child is drawn at the size the renderer gives it, anchored at 0,0 in its
					// cell, with the fill of its constraint.
					CATSize size = iRenderer.getSize(children[i]);
					iDocumentWriter.write("<td valign=top colspan=" + System.Math.Max(1, cells[i].w) + " rowspan=" + System.Math.Max(1, cells[i].h) + ">");
					iRenderer.render(iDocumentWriter, children[i], new CATPosition(0, 0, size.w, size.h, cells[i].fill));
					iDocumentWriter.write("</td>");
				}
				iDocumentWriter.writeln("</tr>");
			}
			iDocumentWriter.writeln("</table>");
		}

		public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, string iMessage, string iMessageEx)
		{
		}

		/// <summary>The widest and tallest child of each column and row, with the cell spacing.</summary>
		public override CATSize computeSize(CATDialog iDialog)
		{
			// Widths are kept per starting column and heights per starting row, so a spanning
			// child counts wholly against its first column and row. The 2-pixel steps match
			// cellspacing=2: columns 50 and 80 wide give 2 + (50+2) + (80+2) = 136.
			CATDialog[] children = visibleChildren(iDialog);
			GC[] cells = layout((CATFrame)iDialog, children);
			java.util.Hashtable widths = new java.util.Hashtable(), heights = new java.util.Hashtable();
			for (int i = 0; i < children.Length; i++)
			{
				CATSize size = ((CATHTMLWidgetRenderer)children[i].getExtension("html")).computeSize(children[i]);
				object w = widths.get(cells[i].x), h = heights.get(cells[i].y);
				widths.put(cells[i].x, System.Math.Max(w == null ? 0 : (int)w, size.w));
				heights.put(cells[i].y, System.Math.Max(h == null ? 0 : (int)h, size.h));
			}
			int width = 2, height = 2;
			for (java.util.Enumeration e = widths.elements(); e.hasMoreElements(); ) width += (int)e.nextElement() + 2;
			for (java.util.Enumeration e = heights.elements(); e.hasMoreElements(); ) height += (int)e.nextElement() + 2;
			return new CATSize(width, height);
		}
	}
}
