/*
 * Stores nodes in the order they are added, behind a non-generic ICollection. Enumeration uses a
 * custom enumerator that reads each element by index through GetElement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter
{
	public class JalvoVanPagedCollection : ICollection
	{
		private List<INode> nodes;
		public JalvoVanPagedCollection()
		{
			nodes = new List<INode>();
		}

		/// <summary>
		/// The index goes straight to the list, so a value out of range throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public INode GetElement(int index)
		{
			return nodes[index];
		}
		public void Add(INode node)
		{
			nodes.Add(node);
		}

		#region ICollection Members

		public int Count
		{
			get { return nodes.Count; }
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public object SyncRoot
		{
			get { return this; }
		}

		public void CopyTo(Array array, int index)
		{
			((ICollection)nodes).CopyTo(array, index);
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return new JalvoVanPagedCollectionEnumerator(this);
		}
		#endregion
	}

	public class JalvoVanPagedCollectionEnumerator : IEnumerator
	{

		/// <summary>
		/// A value of -1 means the position is before the first element. Until the first MoveNext,
		/// Current stays null.
		/// </summary>
		private int m_index;
		private object m_current;
		JalvoVanPagedCollection m_jalvoVanPagedCollection;

		public JalvoVanPagedCollectionEnumerator(JalvoVanPagedCollection jalvoVanPagedCollection)
		{
			m_index = -1;
			m_jalvoVanPagedCollection = jalvoVanPagedCollection;
		}

		#region IEnumerator Members

		public object Current
		{
			get
			{
				return m_current;
			}
		}

		/// <summary>
		/// Past the end, MoveNext returns false and sets Current to the first node, or to null if
		/// the collection is empty. Example: with two nodes, the calls return true, true, false,
		/// and Current ends on node 0.
		/// </summary>
		public bool MoveNext()
		{
			m_index++;
			if (m_index > m_jalvoVanPagedCollection.Count - 1)
			{
				m_current = m_jalvoVanPagedCollection.Count > 0 ? m_jalvoVanPagedCollection.GetElement(0) : null;
				return false;
			}
			m_current = m_jalvoVanPagedCollection.GetElement(m_index);
			return true;
		}

		/// <summary>
		/// Only the index is rewound here. Current keeps its old value until the next MoveNext.
		/// </summary>
		public void Reset()
		{
			m_index = -1;

		}

		#endregion

	}
}
