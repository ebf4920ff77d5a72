using System;
using System.Collections;
using Collections = JalvoVan.Std.Collections;
using JalvoVan.Std.Collections;

namespace JalvoVan.Std.Foundation.ProjectManagement
{
   /// <summary>
   /// Indexed collection of project management objects with their life cycle instructions.
   /// </summary>
   internal class PmObjects : IPmObjectsForLifeCycle
   {
      #region Members
      //-------------------------------------------------------------------
      //  Members
      //-------------------------------------------------------------------

      private ArrayList pmObjects;
      /// <summary>
      /// Built in the constructor over this collection; maps attribute values to positions in
      /// pmObjects so lookups by id avoid a linear scan.
      /// </summary>
      private ICollectionIndexer indexer;
   
      #endregion

      #region Constructors
      //-------------------------------------------------------------------
      //  Constructors
      //-------------------------------------------------------------------

      /// <summary>
      /// Creates an empty collection indexed by OBJECT_ID.
      /// </summary>
      public PmObjects()
      {
            // ==========
            // = pmObjects
            // ==========
         pmObjects = new ArrayList();

            // ==========
            // = indexer
            // ==========
         indexer = new CollectionIndexer(this);
         // Only OBJECT_ID is registered here, while IndexOf also filters on CLASS_ID; items answer
         // both names through their string indexer.
         indexer.AddIndexByAttributeName("OBJECT_ID");
      }

      #endregion

      #region Implementation of Collections.IndexedCollection
      //-------------------------------------------------------------------
      //  Implementation of Collections.IndexedCollection
      //-------------------------------------------------------------------

      /// <summary>
      /// Gets the number of items in the collection
      /// </summary>
      public int Count
      {
         get { return pmObjects.Count; }
      }

      /// <summary>
      /// Gets the item at specified index
      /// </summary>
      public IPmObjectForLifeCycle this[int index]
      {
         get
         {
            return (IPmObjectForLifeCycle)pmObjects[index];
         }
      }

      /// <summary>
      /// Gets the index of the item in the collection
      /// </summary>
      public int IndexOf(object objectToBeFound)
      {
         int theIndex = -1;
         ConditionCollection conditions = new ConditionCollection();
         // The argument must be a WBSObject; any other type throws InvalidCastException, and null
         // throws NullReferenceException.
         conditions.Add(new Collections.Condition("CLASS_ID", ((WBSObject)objectToBeFound).ClassId));
         conditions.Add(new Collections.Condition("OBJECT_ID", ((WBSObject)objectToBeFound).ObjectId));
         
         // A match needs both CLASS_ID and OBJECT_ID equal, so two items sharing an object id but
         // differing in class are told apart.
         IIndexedEnumerator enumerator = indexer.GetEnumerator(conditions);
         // Only the first match is used; if an object was added twice, the position of that first
         // match is returned.
         if (enumerator.MoveNext())
         {
            theIndex = enumerator.CurrentIndex;
         }

         // Stays -1 when nothing matches, the usual not-found value for IndexOf.
         return theIndex;
      }


      /// <summary>
      /// Adds an item to the collection
      /// </summary>
      public int Add(object objectToBeAdded, ILifeCycleInstructions lifeCycleInstructions)
      {
         //Raise BeforeItemAdded
         if (beforeItemAdded != null)
         {
            // The position is not known before insertion, so -1 is passed; listeners must not read
            // it as a real index.
            IndexedCollectionUpdatedEventArgs theArgs = new IndexedCollectionUpdatedEventArgs(-1);
            beforeItemAdded(this, theArgs);
         }

         // A null argument is replaced by a fresh default instance, so every stored entry has
         // non-null instructions.
         if (lifeCycleInstructions == null)
         {
            lifeCycleInstructions = new LifeCycleInstructions();
         }

         IPmObjectForLifeCycle newPmObject = new PmObjectForLifeCycle((WBSObject)objectToBeAdded, lifeCycleInstructions);
         // ArrayList.Add appends, so the returned position equals the old Count, e.g. 3 for a list
         // that held three items.
         int index = pmObjects.Add(newPmObject);

         //Raise AfterItemAdded
         if (afterItemAdded != null)
         {
            IndexedCollectionUpdatedEventArgs theArgs = new IndexedCollectionUpdatedEventArgs(index);
            afterItemAdded(this, theArgs);
         }

         return index;
      }

      /// <summary>
      /// Removes the item at the specified index
      /// </summary>
      public void RemoveAt(int index)
      {
         //Raise BeforeItemRemoved
         if (beforeItemRemoved != null)
         {
            // Fired while the item is still present, so listeners can read it at this index before
            // it goes.
            IndexedCollectionUpdatedEventArgs theArgs = new IndexedCollectionUpdatedEventArgs(index);
            beforeItemRemoved(this, theArgs);
         }

         // Later items shift down by one, so any positions held elsewhere for them are off by one
         // afterwards.
         pmObjects.RemoveAt(index);

         // The removed position is not passed on here; listeners receive -1, unlike
         // BeforeItemRemoved.
         IndexedCollectionUpdatedEventArgs afterArgs = new IndexedCollectionUpdatedEventArgs(-1);
         if (afterItemRemoved != null)
         {
            afterItemRemoved(this, afterArgs);
         }
      }

      /// <summary>
      /// Gets the indexer for the collection
      /// </summary>
      public ICollectionIndexer Indexer
      {
         get { return indexer; }
      }

      /// <summary>
      /// Gets the item at the specified index. Implicit interface implementation.
      /// </summary>
      /// <param name="index"></param>
      /// <returns></returns>
      public IIndexedItem GetItemAt(int index)
      {
         // Every stored entry is a PmObjectForLifeCycle, which is an IIndexedItem, so this cast
         // succeeds for any valid index.
         return this[index];
      }

      private IndexedCollectionUpdatedEventHandler afterItemRemoved;
      /// <summary>
      /// Raised after change is done ...
      /// </summary>
      public event IndexedCollectionUpdatedEventHandler AfterItemRemoved
      {
         add { afterItemRemoved += value; }
         remove { afterItemRemoved -= value; }
      }

      private IndexedCollectionUpdatedEventHandler afterItemAdded;
      /// <summary>
      /// Raised after change is done ...
      /// </summary>
      public event IndexedCollectionUpdatedEventHandler AfterItemAdded
      {
         add { afterItemAdded += value; }
         remove { afterItemAdded -= value; }
      }

      private IndexedCollectionUpdatedEventHandler beforeItemAdded;
      /// <summary>
      /// Raised before change ...
      /// </summary>
      public event IndexedCollectionUpdatedEventHandler BeforeItemAdded
      {
         add { beforeItemAdded += value; }
         remove { beforeItemAdded -= value; }
      }

      private IndexedCollectionUpdatedEventHandler beforeItemRemoved;
      /// <summary>
      /// Raised before change ...
      /// </summary>
      public event IndexedCollectionUpdatedEventHandler BeforeItemRemoved
      {
         add { beforeItemRemoved += value; }
         remove { beforeItemRemoved -= value; }
      }

      #endregion

      #region Implementation of ICollection
      //-------------------------------------------------------------------
      //  Implementation of ICollection
      //-------------------------------------------------------------------

      /// <summary>
      /// Gets a value indicating whether the collection is synchronized.
      /// </summary>
      public bool IsSynchronized
      {
         // All ICollection members defer to the inner ArrayList, so thread-safety is whatever that
         // list gives.
         get { return pmObjects.IsSynchronized; }
      }

      /// <summary>
      /// Copies the elements of the collection to the specified Array.
      /// </summary>
      public void CopyTo(Array array, int index)
      {
         pmObjects.CopyTo(array, index);
      }

      /// <summary>
      /// Gets an object that can be used to synchronize the collection.
      /// </summary>
      public object SyncRoot
      {
         get { return pmObjects.SyncRoot; }
      }

      #endregion

      #region Implementation of IEnumerable
      //-------------------------------------------------------------------
      //  Implementation of IEnumerable
      //-------------------------------------------------------------------

      /// <summary>
      /// Returns an enumerator that can iterate through a collection.
      /// </summary>
      public IEnumerator GetEnumerator()
      {
         return pmObjects.GetEnumerator();
      }
      
      #endregion
   }
}
