/*
 * Provides typed cell and row views over an owner's Controls list without storing anything itself.
 * Each add, insert, remove, clear, index and count call passes straight to the owner's Controls,
 * so changes show up in the owner at once. Getters cast stored items back to the cell or row
 * interface.
 */
using System.Collections;


namespace JalvoVan.Std.VC.MetaInfo.Controls
{
	internal class TableCellInfoCollection : ITableCellInfoCollection
	{
		private IControlsContainerInfo m_owner;
		
		public TableCellInfoCollection(IControlsContainerInfo owner)
		{
			m_owner = owner;
		}
	
		#region IEntityInfoCollection Members

		public void Add(ITableCellInfo cell)
		{
			m_owner.Controls.Add(cell);
		}
		
		public void AddAt(int index, ITableCellInfo cell)
		{
			m_owner.Controls.AddAt(index, cell);
		}
		
		public void Remove(ITableCellInfo cell)
		{
			m_owner.Controls.Remove(cell);
		}
		
		public void RemoveAt(int index)
		{
			m_owner.Controls.RemoveAt(index);
		}
		
		public void Clear()
		{
			// Clear is skipped when Controls is already empty.
			if (m_owner.Controls.Count > 0)
			{
				m_owner.Controls.Clear();
			}
		}
		
		public ITableCellInfo this[int index]
		{
			get
			{
				return (ITableCellInfo)m_owner.Controls[index];
			}	
			set
			{
				// Replaces by removing then inserting at the same index: with three cells, setting
				// [1] drops the old second cell and puts value at position 1, keeping the count at
				// three.
				RemoveAt(index);
				AddAt(index, value);
			}
		}
		
		public System.Collections.IEnumerator GetEnumerator()
		{
			return m_owner.Controls.GetEnumerator();
		}

		public int Count
		{
			get
			{
				return m_owner.Controls.Count;
			}
		}
		#endregion

	}

	internal class TableRowInfoCollection : ITableRowInfoCollection
	{
		private IControlsContainerInfo m_owner;
		
		public TableRowInfoCollection(IControlsContainerInfo owner)
		{
			m_owner = owner;
		}
	
		#region IEntityInfoCollection Members

		public void Add(ITableRowInfo row)
		{
			m_owner.Controls.Add(row);
		}

		public void AddAt(int index, ITableRowInfo row)
		{
			m_owner.Controls.AddAt(index, row);
		}

		public void Remove(ITableRowInfo row)
		{
			m_owner.Controls.Remove(row);
		}

		public void RemoveAt(int index)
		{
			m_owner.Controls.RemoveAt(index);
		}

		public void Clear()
		{
			if (m_owner.Controls.Count > 0)
			{
				m_owner.Controls.Clear();
			}
		}

		public ITableRowInfo this[int index]
		{
			get
			{
				return (ITableRowInfo)m_owner.Controls[index];
			}	
			set
			{
				// Same remove-then-insert replacement as for cells, so the row count does not
				// change.
				RemoveAt(index);
				AddAt(index, value);
			}
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return m_owner.Controls.GetEnumerator();
		}

		public int Count
		{
			get
			{
				return m_owner.Controls.Count;
			}
		}
		#endregion

	}
}
