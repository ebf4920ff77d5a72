/*
 * Keeps a list of LCWBSObject wrappers built from WBSObjects, indexed by OBJECT_ID through a
 * CollectionIndexer. Add and RemoveAt fire a Before event and an After event around each list
 * change, so listeners such as the indexer can follow the contents.
 */
namespace JalvoVan.Std.Foundation.ProjectManagement
{
	using JalvoVan.Std.Interop.JalvoVan.SmApplic;
	using JalvoVan.Std.Collections;

	using System.Collections;

	internal class LCWBSObjects : ArrayList, IIndexedCollection
	{
		private ICollectionIndexer indexer;

		internal LCWBSObjects( LifeCycleOperation lifeCycleOperation ) : base()
		{
			this.indexer = new CollectionIndexer(this);

			this.indexer.AddIndexByAttributeName("OBJECT_ID");
		}

		/// <summary>
		/// Hides ArrayList.Add, so only calls made through an LCWBSObjects reference wrap the
		/// object and raise the events; a call through ArrayList or IList stores the argument as
		/// is. BeforeItemAdded gets -1 because the position is not known yet.
		/// </summary>
		internal new int Add(WBSObject newObject)
		{
			if(this.BeforeItemAdded != null)
			{
				IndexedCollectionUpdatedEventArgs args = new IndexedCollectionUpdatedEventArgs(-1);
				this.BeforeItemAdded(this, args);
			}

			int index = base.Add(new LCWBSObject(newObject));

			if(this.AfterItemAdded != null)
			{
				IndexedCollectionUpdatedEventArgs args = new IndexedCollectionUpdatedEventArgs(index);
				this.AfterItemAdded(this, args);
			}

			return index;
		}

		private int Add(LCWBSObject lcWBSObject)
		{
			if(this.BeforeItemAdded != null)
			{
				IndexedCollectionUpdatedEventArgs args = new IndexedCollectionUpdatedEventArgs(-1);
				this.BeforeItemAdded(this, args);
			}

			int index = base.Add(lcWBSObject);

			if(this.AfterItemAdded != null)
			{
				IndexedCollectionUpdatedEventArgs args = new IndexedCollectionUpdatedEventArgs(index);
				this.AfterItemAdded(this, args);
			}

			return index;
		}

		/// <summary>
		/// The index is reported before removal, and -1 afterwards because that slot now holds the
		/// next item or nothing.
		/// </summary>
		public override void RemoveAt(int index)
		{
			if(this.BeforeItemRemoved != null)
			{
				IndexedCollectionUpdatedEventArgs args = new IndexedCollectionUpdatedEventArgs(index);
				this.BeforeItemRemoved(this, args);
			}

			base.RemoveAt(index);

			if(this.AfterItemRemoved != null)
			{
				IndexedCollectionUpdatedEventArgs args = new IndexedCollectionUpdatedEventArgs(-1);
				this.AfterItemRemoved(this, args);
			}
		}


		internal new LCWBSObject this[int index]
		{
			get
			{
				return (LCWBSObject) base[index];
			}
		}

		internal bool ThereIsObjectsToBeDeleted
		{
			get
			{
				bool thereIsObjecyToDelete = false;
				// The increment step reads the current item's flag before advancing, and the
				// condition stops at the first true one; with items [false, true, false] it reads
				// two and returns true, while an empty list returns false.
				for(int index = 0; !thereIsObjecyToDelete && index < this.Count; thereIsObjecyToDelete = this[index].ShouldBeDeleted, index++);
				return thereIsObjecyToDelete;

			}
		}

		#region IIndexedCollection Members


		public ICollectionIndexer Indexer
		{
			get
			{
				return this.indexer;
			}
		}

		#endregion

		#region ISCReadOnlyCollection Members

		public IIndexedItem GetItemAt(int index)
		{
			return this[index];
		}

		#endregion

		#region Events

		public event IndexedCollectionUpdatedEventHandler AfterItemRemoved;

		public event IndexedCollectionUpdatedEventHandler AfterItemAdded;

		public event IndexedCollectionUpdatedEventHandler BeforeItemAdded;

		public event IndexedCollectionUpdatedEventHandler BeforeItemRemoved;

		#endregion
	}
}
