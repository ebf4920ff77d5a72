/*
 * Keeps group items keyed by a string built from direction, type and name, and enumerates them in
 * key order. Between ISupportInitialize BeginInit and EndInit, items are staged in a separate
 * hybrid dictionary keyed by the item itself, and EndInit replays them through Add into the keyed
 * store. The DictionaryBase completion hooks mirror inserts, sets, removes and clears into a
 * sorted list, which backs enumeration and CopyTo outside initialization. BeginInit must run
 * before EndInit, because the staging dictionary is only created there.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
namespace JalvoVan.Std.Foundation.Data.Relation
{
	[Serializable()]

	public class GroupItemCollection : System.Collections.DictionaryBase, JalvoVan.Std.Foundation.Data.Relation.IGroupItemCollection, ICollection, IEnumerable, ISupportInitialize
	{
		private HybridDictionary groups;
		private SortedList sortedList;

		private bool isInInit;

		public GroupItemCollection()
		{
			this.isInInit = false;
		}

		/// <summary>
		/// Outside initialization, an item whose key already exists replaces the stored one, so
		/// items sharing direction, type and name leave a single entry; the indexer path raises
		/// OnSetComplete rather than OnInsertComplete.
		/// </summary>
		public void Add(IGroupItem item)
		{
			if (this.isInInit == true)
			{
				this.groups.Add(item, item);
			}
			else
			{
				object key = GenerateKey(item);

				if (this.Dictionary.Contains(key))
				{
					this.Dictionary[key] = item;
				}
				else
				{
					this.Dictionary.Add(key, item);
				}
			}
		}

		public void Remove(IGroupItem item)
		{
			if (this.isInInit == true)
			{
				this.groups.Remove(item);
			}
			else
			{
				this.Dictionary.Remove(GenerateKey(item));
			}
		}

		public void Clear()
		{
			if (this.isInInit == true)
			{
				this.groups.Clear();
			}
			else
			{
				this.Dictionary.Clear();
			}
		}

		public bool Contains(IGroupItem item)
		{
			if (this.isInInit == true)
			{
				return this.groups.Contains(item);
			}
			else
			{
				// A second lookup under the Both direction means an item also counts as present
				// when one with the same type and name was stored as Both.
				return (this.Dictionary.Contains(GenerateKey(item)) || this.Dictionary.Contains(GenerateKey(item, Direction.Both)));
			}
		}

		private object GenerateKey(IGroupItem item)
		{
			return this.GenerateKey(item, item.Direction);
		}

		private object GenerateKey(IGroupItem item, Direction direction)
		{
			// Direction Both, type T and name N give the key "Both.T.N", so the sorted enumeration
			// groups items by direction first.
			return direction.ToString() + '.' + item.Type + '.' + item.Name;
		}

		#region ICollection Members

		public bool IsSynchronized
		{
			get
			{
				if (this.isInInit == true)
				{
					return this.groups.IsSynchronized;
				}
				else
				{
					return this.Dictionary.IsSynchronized;
				}
			}
		}

		public object SyncRoot
		{
			get
			{
				if (this.isInInit == true)
				{
					return this.groups.SyncRoot;
				}
				else
				{
					return this.Dictionary.SyncRoot;
				}
			}
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			if (this.isInInit == true)
			{
				return new GroupEnumerator(this.groups.GetEnumerator());
			}
			else
			{
				return new GroupEnumerator(this.InternalSortedList.GetEnumerator());
			}
		}

		public GroupEnumerator GetEnumerator()
		{
			if (this.isInInit == true)
			{
				return new GroupEnumerator(this.groups.GetEnumerator());
			}
			else
			{
				return new GroupEnumerator(this.InternalSortedList.GetEnumerator());
			}

		}

		#endregion

		/// <summary>
		/// Created on first use, so hooks and enumerators never see a null list.
		/// </summary>
		private SortedList InternalSortedList
		{
			get
			{
				if (this.sortedList == null)
				{
					this.sortedList = new SortedList();
				}

				return this.sortedList;
			}
		}

		#region ISupportInitialize Members

		void ISupportInitialize.BeginInit()
		{
			this.isInInit = true;
			// Each BeginInit starts a fresh staging dictionary, dropping anything staged by an
			// earlier BeginInit.
			this.groups = new HybridDictionary();
		}

		void ISupportInitialize.EndInit()
		{
			// The flag is cleared first so that the replayed Add calls reach the keyed store
			// instead of the staging dictionary.
			this.isInInit = false;

			foreach (IGroupItem iGroupItem in this.groups.Values)
			{
				this.Add(iGroupItem);
			}
		}

		#endregion

		/// <summary>
		/// During initialization this counts staged items, not keyed entries.
		/// </summary>
		new public int Count
		{
			get
			{
				if (this.isInInit == true)
				{
					return this.groups.Count;
				}
				else
				{
					return base.Count;
				}
			}
		}

		#region IGroupItemCollection Members

		/// <summary>
		/// Each hook runs after the base hashtable has changed and applies the same change to the
		/// sorted list, keeping the two in step.
		/// </summary>
		protected override void OnRemoveComplete(object key, object value)
		{
			base.OnRemoveComplete(key, value);
			this.InternalSortedList.Remove(key);
		}

		protected override void OnSetComplete(object key, object oldValue, object newValue)
		{
			base.OnSetComplete(key, oldValue, newValue);
			this.InternalSortedList[key] = newValue;
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			this.InternalSortedList.Clear();
		}

		protected override void OnInsertComplete(object key, object value)
		{
			base.OnInsertComplete(key, value);
			this.InternalSortedList.Add(key, value);
		}

		new public void CopyTo(Array array, int index)
		{
			this.InternalSortedList.CopyTo(array, index);
		}

		#endregion

		#region ICollection Members

		void ICollection.CopyTo(Array array, int index)
		{
			this.CopyTo(array, index);
		}

		#endregion

		#region GroupEnumerator

		public class GroupEnumerator : IEnumerator
		{
			private IEnumerator baseEnumerator;

			/// <summary>
			/// Wraps a dictionary enumerator, and Current returns the value of each DictionaryEntry
			/// cast to IGroupItem.
			/// </summary>
			public GroupEnumerator(IDictionaryEnumerator source)
			{
				this.baseEnumerator = source;
			}

			#region IEnumerator Members

			public IGroupItem Current
			{
				get
				{
					return (IGroupItem)((DictionaryEntry)baseEnumerator.Current).Value;
				}
			}

			object IEnumerator.Current
			{
				get
				{
					return (IGroupItem)((DictionaryEntry)baseEnumerator.Current).Value;
				}
			}

			public bool MoveNext()
			{
				return this.baseEnumerator.MoveNext();
			}

			bool IEnumerator.MoveNext()
			{
				return this.baseEnumerator.MoveNext();
			}

			public void Reset()
			{
				this.baseEnumerator.Reset();
			}

			void IEnumerator.Reset()
			{
				this.baseEnumerator.Reset();
			}

			#endregion
		}


		#endregion GroupEnumerator
	}
}
