/*
 * A string list bound to a Node, used to hold that node's image URLs. Each mutating member applies
 * its change to the inner list and then passes the whole collection to the node's SetImageUrls, so
 * the node sees every edit made through it. Reads pass straight through without notifying. The
 * typed string members route through the explicit IList ones, so notification lives in one place
 * per operation. Serialization writes the list under a key prefixed with the node's Id, and the
 * (Node, SerializationInfo) constructor reads it back from that same key.
 */
namespace JalvoVan.Std.Web.UI.WebControls.Tree
{
	using System;
	using System.Collections.Specialized ;
	using System.Runtime.Serialization;
	using System.Collections;

	[Serializable]
	internal class ImagesStringCollection: IList, ISerializable
	{
		/// <summary>
		/// Owner told of every change; also supplies the serialization key prefix.
		/// </summary>
		private Node node;
		private IList strings;
	
		public ImagesStringCollection(Node node) : base()
		{
			this.node = node;
			strings = new StringCollection();
		}

		public ImagesStringCollection(SerializationInfo info, StreamingContext context)
		{
			
		}

		public ImagesStringCollection(Node node, SerializationInfo info)
		{
			this.node = node;
			// Prefixing with the node Id keeps entries of different nodes apart within one
			// SerializationInfo; it must match the key built in GetObjectData.
			string prefix = this.node.Id + ".";
			// The cast expects the stored value to be a StringCollection.
			strings = (StringCollection)info.GetValue(prefix + "strings", typeof(StringCollection));
		}

		public void Clear()
		{
			this.strings.Clear();
			this.node.SetImageUrls(this);
		}


		public void RemoveAt(int index)
		{
			this.strings.RemoveAt(index);
			this.node.SetImageUrls(this);
		}

		
		void IList.Insert(int index, object value)
		{
			this.strings.Insert(index, value);
			this.node.SetImageUrls(this);
		}


		public void Insert(int index, string value)
		{
			 ((IList)this).Insert(index, value);
		}


		void IList.Remove(object value)
		{
			 this.strings.Remove(value);
			this.node.SetImageUrls(this);
		}


		public void Remove(string value)
		{
			 ((IList)this).Remove(value);
		}


		int IList.Add(object value)
		{
			int index = this.strings.Add(value);
			this.node.SetImageUrls(this);
			return index;
		}


		/// <summary>
		/// Like Add, this calls SetImageUrls, so the node is told about strings added
		/// here.
		/// </summary>
		public void AddRange(string[] value)
		{
			((StringCollection)this.strings).AddRange(value);
			this.node.SetImageUrls(this);
		}


		public int Add(string value)
		{
			return ((IList)this).Add(value);
		}


		public bool IsSynchronized
		{
			get { return this.strings.IsSynchronized; }
		}

		public int Count
		{
			get { return this.strings.Count; }
		}


		public Object SyncRoot
		{
			get { return this.strings.SyncRoot; }
		}



		public IEnumerator GetEnumerator()
		{
			return this.strings.GetEnumerator();
		}

		bool IList.Contains(object value)
		{
			 return this.strings.Contains(value);
		}

		public bool Contains(string value)
		{
			 return ((IList)this).Contains(value);
		}

		int IList.IndexOf(object value)
		{
			 return this.strings.IndexOf(value);
		}

		public int IndexOf(string value)
		{
			 return ((IList)this).IndexOf(value);
		}

		public bool IsReadOnly
		{
			get { return this.strings.IsReadOnly; }
		}

		object IList.this[int index]
		{
			get { return this.strings[index]; }

			// Unlike the getter, the setter notifies the node.
			set { 
				this.strings[index] = value;
				this.node.SetImageUrls(this);
			}
		}

		public string this[int index]
		{
			get { return(string)((IList)this)[index]; }

			set  { ((IList)this)[index] = value; }
		}


		public bool IsFixedSize
		{
			get { return this.strings.IsFixedSize; }
		}

		public void CopyTo(Array array, int index)
		{
			this.strings.CopyTo(array, index);
		}

		internal ImagesStringCollection Clone(Node newNode)
		{
			ImagesStringCollection clone = new ImagesStringCollection(newNode);
			// The clone holds the same list instance, so later edits through either collection
			// show in both.
			clone.SetStrings(strings);
			return clone;
		}
		
		internal void SetStrings(IList strings)
		{
			// Replaces the list without calling SetImageUrls.
			this.strings = strings;
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			string prefix = node.Id + ".";
			info.AddValue(prefix + "strings", strings);
		}
	}
}
