/*
 * A name-keyed collection of node types that MetaInfo fills and then sorts. The setters add or
 * replace by name, while Add refuses a name that is already present. Sort rebuilds the collection
 * in NodeTypeComparer order.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.BelleRio.MetaInfo
{
	/// <summary>
	/// NameValueCollection with a strongly typed to be returned as the Indexer
	/// </summary>
	public class NodeTypes : NameValueCollection, INodeTypeCollection
	{
		internal NodeTypes()
		{
		}
		#region Indexers
		/// <summary>
		/// Gets / Sets the INodeType item
		/// </summary>
		public new INodeType this[int index]
		{
			get
			{
				return (INodeType)this.BaseGet(index);
			}
			set
			{
				this.BaseSet(index, value);
			}
		}
		/// <summary>
		/// Gets / Sets the INodeType item
		/// </summary>
		public new INodeType this[string name]
		{
			get
			{
				return (INodeType)this.BaseGet(name);
			}
			set
			{
				this.BaseSet(name, value);
			}
		}

		#endregion
		#region Methods
		
		internal void Add(INodeType nodeType)
		{
			if (this[nodeType.Name] != null)
			{
				throw (new Exception(string.Format("NodeType '{0}' already exists in NodeTypes", nodeType.Name)));
			}

			this.BaseAdd(nodeType.Name, nodeType);
		}
		public new string[] Keys
		{
			get
			{
				return this.BaseGetAllKeys();
			}
		}

		internal void RemoveAt(int index)
		{
            this.BaseRemoveAt(index);
		}

        public bool Contains(string name)
        {
            // BaseGet gives null for a missing name, so an entry stored with a null value also
            // reads as absent.
            bool contains = (this[name] != null);
           
            return contains;
        }

		/// <summary>
		/// Copies the entries out, sorts them, clears the collection and re-adds them. The re-adds
		/// cannot trip the duplicate check, because the names were already unique keys.
		/// </summary>
		public void Sort()
		{
			ArrayList list = new ArrayList();
			for (int i = 0; i < this.Count; i ++)
			{
				list.Add(this[i]);
			}
			list.Sort(new NodeTypeComparer());
			this.Clear();
			foreach (INodeType nodeType in list)
			{
				this.Add(nodeType);
			}
		}
		#endregion
	}
}
