/*
 * Holds a grid's ColumnInfo objects in order, with typed add, insert, remove-by-index and indexer
 * over CollectionBase. It also carries a separate, initially empty SortingColumnsCollection
 * created in the constructor.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid.ColumnInfo
{
	[Serializable()]
	public class ColumnInfoCollection : CollectionBase
	{
		#region Constructors

		public ColumnInfoCollection()
		{
			this.sortingColumns = new SortingColumnsCollection();
		}

		#endregion

		#region Private members

		/// <summary>
		/// Typed as IList so callers outside the assembly can reach the internal
		/// SortingColumnsCollection through SortingColumns.
		/// </summary>
		private IList sortingColumns;

		#endregion

		#region Public Methods

		public void Add(ColumnInfo column)
		{
			List.Add(column);
		}

		public void Remove(int intIndex) 
		{
			List.RemoveAt(intIndex);
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Specifies the item at the given index.
		/// </summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ColumnInfo this[int intIndex]
		{
			get { return (ColumnInfo)List[intIndex]; }
			set { List[intIndex] = value; }
		}

		public IList SortingColumns 
		{
			get
			{
				// Returns the same instance on every call, so changes made by callers stay in this
				// collection.
				return this.sortingColumns;
			}
		}

		public void Insert(int index, ColumnInfo column)
		{
			List.Insert(index, column);
		}	

		#endregion
	}
}
