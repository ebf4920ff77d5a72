/*
 * Defines the event arguments and selection holders for a tree grid's data and relation requests.
 * RequestDataEventArgs and RequestRelationsEventArgs give a handler the parent row's key columns
 * and values, the relation and the depth. RequestDataEventArgs adds paging and sorting, and a
 * handler can report an item count back through SetVirtualItemCount. SelectedNode keeps three
 * SelectedNodeDictionary maps of column name to value, for the parent, the link and the node.
 * SelectedNodes enumerates a selection dictionary through SelectedNodeEnumerator, handing it the
 * ExtendedData table as well.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Web.UI;
using JalvoVan.Std.Foundation.Data.Relation;

namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	public class RequestDataEventArgs : EventArgs
	{
		string[] parentItemKeys;
		object[] parentItemValues;
		IRelation relation;
		ExtendedData extendedData;
		IList sortingColumns;
		int depth;
		int virtualItemCount;

		/// <summary>
		/// Shared setup for both internal constructors; each one then fills parentItemKeys in its
		/// own way.
		/// </summary>
		private RequestDataEventArgs(object[] parentItemValues, IRelation relation, ExtendedData extendedData, IList sortingColumns, int depth)
		{
			this.parentItemValues = parentItemValues;
			this.relation = relation;
			this.extendedData = extendedData;
			this.sortingColumns = sortingColumns;
			this.depth = depth;
			// VirtualItemCount reports -1 until a handler calls SetVirtualItemCount.
			this.virtualItemCount = -1;
		}

		internal RequestDataEventArgs(object[] parentItemValues, string[] parentItemKeys, IRelation relation, ExtendedData extendedData, IList sortingColumns, int depth)
			: this(parentItemValues, relation, extendedData, sortingColumns, depth)
		{
			this.parentItemKeys = parentItemKeys;
		}

		/// <summary>
		/// Converts each column to its ColumnName in the same order, so key i still pairs with
		/// parentItemValues[i]. A null array throws at Length.
		/// </summary>
		internal RequestDataEventArgs(object[] parentItemValues, DataColumn[] parentItemKeys, IRelation relation, ExtendedData extendedData, IList sortingColumns, int depth)
			: this(parentItemValues, relation, extendedData, sortingColumns, depth)
		{
			this.parentItemKeys = new string[parentItemKeys.Length];

			int index = 0;
			foreach (DataColumn parentItemKey in parentItemKeys)
			{
				this.parentItemKeys[index++] = parentItemKey.ColumnName;
			}
		}

		public string[] ParentItemKeys
		{
			get
			{
				return this.parentItemKeys;
			}
		}

		public object[] ParentItemValues
		{
			get
			{
				return this.parentItemValues;
			}
		}

		public IRelation Relation
		{
			get
			{
				return relation;
			}
		}

		/// <summary>
		/// Searches the keys from the start and returns the value at the first matching position,
		/// using case-sensitive ordinal string equality. For example, keys {"Id","Type"} and values
		/// {5,"A"} give this["Type"] = "A". Null keys or no match both return null, the same result
		/// as a stored null value. parentItemValues must be at least as long as parentItemKeys.
		/// </summary>
		public object this[string columnName]
		{
			get
			{
				if (this.parentItemKeys == null)
				{
					return null;
				}

				for (int index = 0; index < this.parentItemKeys.Length; index++)
				{
					if (this.parentItemKeys[index] == columnName)
					{
						return this.parentItemValues[index];
					}
				}

				return null;
			}
		}

		public Paging Paging
		{
			get
			{
				// Reads through extendedData on each call, so this getter needs a non-null
				// extendedData.
				return extendedData.Paging;
			}
		}

		public IList SortingColumns
		{
			get
			{
				return this.sortingColumns;
			}
		}

		public int Depth
		{
			get
			{
				return this.depth;
			}
		}

		/// <summary>
		/// The only way for a handler to set the count; the grid reads it back through the internal
		/// VirtualItemCount.
		/// </summary>
		public void SetVirtualItemCount(int value)
		{
			this.virtualItemCount = value;
		}

		internal int VirtualItemCount
		{
			get
			{
				return this.virtualItemCount;
			}
		}
	}

	public class RequestRelationsEventArgs : EventArgs
	{
		DataColumn[] parentItemKeys;
		object[] parentItemValues;
		IRelation relation;
		IList tempRelationCollection;
		int depth;

		public RequestRelationsEventArgs(object[] parentItemValues, DataColumn[] parentItemKeys, IRelation relation, IList tempRelationCollection, int depth)
		{
			this.parentItemKeys = parentItemKeys;
			this.parentItemValues = parentItemValues;
			this.relation = relation;
			this.tempRelationCollection = tempRelationCollection;
			this.depth = depth;
		}

		public IList TempRelationCollection
		{
			get
			{
				return tempRelationCollection;
			}
		}

		public DataColumn[] ParentItemKeys
		{
			get
			{
				return this.parentItemKeys;
			}
		}

		public object[] ParentItemValues
		{
			get
			{
				return this.parentItemValues;
			}
		}

		public IRelation Relation
		{
			get
			{
				return relation;
			}
		}

		/// <summary>
		/// Works like the RequestDataEventArgs lookup, but compares against each DataColumn's
		/// ColumnName, so a null column in the array throws.
		/// </summary>
		public object this[string columnName]
		{
			get
			{
				if (this.parentItemKeys == null)
				{
					return null;
				}

				for (int index = 0; index < this.parentItemKeys.Length; index++)
				{
					if (this.ParentItemKeys[index].ColumnName.Equals(columnName))
					{
						return this.parentItemValues[index];
					}
				}

				return null;
			}
		}

		public int Depth
		{
			get
			{
				return this.depth;
			}
		}
	}

	[Serializable]
	public class SelectedNode
	{
		private SelectedNodeDictionary parent;
		private SelectedNodeDictionary link;
		private SelectedNodeDictionary node;
		private bool selected;

		/// <summary>
		/// Each column/value array pair becomes its own dictionary, and a new node starts out
		/// selected.
		/// </summary>
		public SelectedNode(string[] parentIdColumns, object[] parentIdValues, string[] linkIdColumns, object[] linkIdValues, string[] nodeIdColumns, object[] nodeIdValues)
		{
			this.parent = new SelectedNodeDictionary(parentIdColumns, parentIdValues);
			this.link = new SelectedNodeDictionary(linkIdColumns, linkIdValues);
			this.node = new SelectedNodeDictionary(nodeIdColumns, nodeIdValues);

			this.selected = true;
		}

		public bool Selected
		{
			get
			{
				return this.selected;
			}
			set
			{
				this.selected = value;
			}
		}

		public SelectedNodeDictionary Parent
		{
			get
			{
				return this.parent;
			}
		}

		public SelectedNodeDictionary Link
		{
			get
			{
				return this.link;
			}
		}

		/// <summary>
		/// Only the node dictionary answers here; Parent and Link are reached through their own
		/// properties.
		/// </summary>
		public object this[string identityColumn]
		{
			get
			{
				return this.node[identityColumn];
			}
		}

		public string[] IdentityColumns
		{
			get
			{
				return this.node.IdentityColumns;
			}
		}

		public object[] IdentityValues
		{
			get
			{
				return this.node.IdentityValues;
			}
		}
	}

	[Serializable]
	public class SelectedNodeDictionary
	{
		private HybridDictionary dictionary;

		public SelectedNodeDictionary(string[] identityColumns, object[] identityValues)
		{
			// Both arrays must be non-null and non-empty, otherwise the dictionary stays empty.
			// The loop follows identityColumns, so extra values are ignored and a shorter values
			// array throws. A repeated column keeps its last value: {"Id","Id"} with {1,2} gives
			// Id = 2.
			if (identityColumns != null && identityColumns.Length > 0 && identityValues != null && identityValues.Length > 0)
			{
				this.dictionary = new HybridDictionary(identityColumns.Length);

				for (int index = 0; index < identityColumns.Length; index++)
				{
					this.dictionary[identityColumns[index]] = identityValues[index];
				}
			}
			else
			{
				this.dictionary = new HybridDictionary();
			}
		}

		public object this[string identityColumn]
		{
			get
			{
				return this.dictionary[identityColumn];
			}
		}

		public string[] IdentityColumns
		{
			get
			{
				// Builds a new array on every call. Keys and Values are read from the same
				// unchanged dictionary, so column i pairs with value i, but the order can differ
				// from the constructor's order.
				string[] columns = new string[this.dictionary.Count];
				this.dictionary.Keys.CopyTo(columns, 0);

				return columns;
			}
		}

		public object[] IdentityValues
		{
			get
			{
				object[] values = new object[this.dictionary.Count];
				this.dictionary.Values.CopyTo(values, 0);

				return values;
			}
		}
	}

	internal class SelectedNodes : IEnumerable
	{
		private IDictionary selectionInfo;
		private Hashtable extendedDatas;

		internal SelectedNodes(IDictionary selectionInfo, Hashtable extendedDatas)
		{
			this.selectionInfo = selectionInfo;
			this.extendedDatas = extendedDatas;
		}

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			// Each call creates a new enumerator over selectionInfo and passes the same
			// extendedDatas table along.
			return new SelectedNodeEnumerator(selectionInfo.GetEnumerator(), extendedDatas);
		}

		#endregion
	}

	public class Sorting
	{
		/// <summary>
		/// Stored as a byte: SingleColumn is 0 and MultipleColumns is 1.
		/// </summary>
		public enum Behavior : byte
		{
			SingleColumn,
			MultipleColumns
		}

		internal const int MultipleColumnsSortingBehavior = 4;
	}
}
