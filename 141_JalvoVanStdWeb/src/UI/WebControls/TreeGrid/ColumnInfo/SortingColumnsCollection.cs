/*
 * Typed, ordered list of ColumnInfo items for the columns a grid sorts by, usable only inside this
 * assembly.
 */
using System;
using System.Collections;

namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid.ColumnInfo
{
	[Serializable()]
	internal class SortingColumnsCollection : CollectionBase
	{
		/// <summary>
		/// Specifies the item at the given index.
		/// </summary>
		public ColumnInfo this[int index]
		{
			get { return (ColumnInfo)List[index]; }
			set { List[index] = value; }
		}

		public void Add(ColumnInfo column) 
		{
			List.Add(column);
		}

		public bool Contains(ColumnInfo column) 
		{
			// Contains, IndexOf and Remove compare with Equals, which ColumnInfo does not
			// override, so only the same instance matches.
			return List.Contains(column);
		}

		public int IndexOf(ColumnInfo column) 
		{
			return List.IndexOf(column);
		}

		public void Insert(int index, ColumnInfo column) 
		{
			List.Insert(index, column);
		}

		public void Remove(ColumnInfo column)
		{
			List.Remove(column);
		}
	}
}
