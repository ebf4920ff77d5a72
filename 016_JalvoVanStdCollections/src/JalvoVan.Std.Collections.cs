namespace JalvoVan.Std.Collections
{
    using System;
    using System.Threading;
    using System.Collections;
    using System.Runtime.CompilerServices;

	#region Classes

    /// <summary>
    /// Provides indexing capability for <see cref="IIndexedCollection"/>.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <b>Note:</b> @style.para.note@
    /// Both <see cref="IndexedItem"/> and <see cref="IndexedCollection"/> are thread safe at the methods level only.
    /// @style.empty@</para>
    /// </remarks>
    public class CollectionIndexer : ICollectionIndexer
    {
        // Holds the actual indexer info
        private InternalCollectionIndexer  indexer;

        // Constructs a new instance of the object based on the given parent collection.
        public CollectionIndexer(IIndexedCollection parentCollection)
        {
            indexer = new InternalCollectionIndexer(parentCollection);
        }

        // Extends ICollectionIndexer.AddIndexByAttributeName
        public void AddIndexByAttributeName(string attributeName)
        {
            indexer.AddIndexByAttributeName(attributeName);
        }

        // Extends ICollectionIndexer.RemoveIndexByAttributeName
        public void RemoveIndexByAttributeName(string attributeName)
        {
            indexer.RemoveIndexByAttributeName(attributeName);
        }

        // Extends ICollectionIndexer.ContainsIndex
        public bool ContainsIndex(string attributeName)
        {
            return indexer.ContainsIndex(attributeName);
        }

        // Extends ICollectionIndexer.GetEnumerator
        public IIndexedEnumerator GetEnumerator(IConditionCollection conditions)
        {
            return indexer.GetEnumerator(conditions);
        }

        // Extends ICollectionIndexer.GetEnumerator
        public IIndexedEnumerator GetEnumerator(string attributeName)
        {
            return indexer.GetEnumerator(attributeName);
        }
    }

    /// <summary>
    /// Holds a filter condition, including its relevant value.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <b>Note:</b> @style.para.note@
    /// <see cref="Condition"/> are <b>NOT</b> thread safe and must be used accordingly.
    /// @style.empty@</para>
    /// </remarks>
    public class Condition : ICondition
    {
        // Holds the name of the attribute to filter by
        private string                  attributeName;

        // Holds the relevant value to check against
        private IComparable             attributeValue;

        // Constructs a new instance of the object according to given attribute name and its value.
        public Condition(string attributeName, IComparable attributeValue)
        {
            this.attributeName  = attributeName;
            this.attributeValue = attributeValue;
        }

        // Extends ICondition.AttributeName
        public string AttributeName
        {
            get
            {
                return attributeName;
            }
        }

        // Extends ICondition.AttributeValue
        public IComparable AttributeValue
        {
            get
            {
                return attributeValue;
            }
        }
    }

    /// <summary>
    /// Represents a collection of filter conditions, used for indexing.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <b>Note:</b> @style.para.note@
    /// <see cref="ConditionCollection"/> are <b>NOT</b> thread safe and must be used accordingly.
    /// @style.empty@</para>
    /// </remarks>
    public class ConditionCollection : IConditionCollection
    {
        // Holds the list of the conditions
        private ArrayList                   list;

        // Updated event
        private ConditionCollectionUpdatedEventHandler updated;

        // Constructs a new instance of the object.
        public ConditionCollection()
        {
            list = new ArrayList();
        }

        // Constructs a new instance of the object based on the given collection.
        public ConditionCollection(ICollection c)
        {
            list = new ArrayList();

            IEnumerator colEnum = c.GetEnumerator();

            while(colEnum.MoveNext())
            {
                try
                {
                    list.Add( (ICondition)colEnum.Current );
                }
                catch(InvalidCastException ice)
                {
                    // Any element that is not an ICondition fails the whole construction. The cast
                    // error is kept as the inner exception.
                    throw new ErrorHandling.SmException("", ice);
                }
            }
        }

		#region IConditionCollection Members

        /// <summary>
        /// An event that is raised after a change occurs on the collection.
        /// A <see cref="ConditionCollectionUpdatedEventArgs"/> object containing useful information
        /// regarding the collection is passed to the event's delegates.
        /// </summary>
        public event ConditionCollectionUpdatedEventHandler Updated
        {
            // Synchronized accessors lock on this instance, so concurrent subscribe and
            // unsubscribe calls do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                updated += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                updated -= value;
            }
        }

		#endregion

        #region IConditionCollection Overrides

        // Extends IConditionCollection.this
        public ICondition this[int i]
        {
            get
            {
                return (ICondition)list[i];
            }
            set
            {
                // Raised before the list changes, so listeners are told before they could see the
                // new contents.
                if(updated != null)	// Raise the Updated event
                    updated(this, new ConditionCollectionUpdatedEventArgs());

                list[i] = value;
            }
        }
    
        // Extends IConditionCollection.Add
        public int Add(ICondition value)
        {
            if(updated != null)	// Raise the Updated event
                updated(this, new ConditionCollectionUpdatedEventArgs());

            return list.Add(value);
        }

        // Extends IConditionCollection.Insert
        public void Insert(int index, ICondition value)
        {
            if(updated != null)	// Raise the Updated event
                updated(this, new ConditionCollectionUpdatedEventArgs());

            list.Insert(index, value);
        }

        // Extends IConditionCollection.Remove
        public void Remove(ICondition value)
        {
            if(updated != null)	// Raise the Updated event
                updated(this, new ConditionCollectionUpdatedEventArgs());

            list.Remove(value);
        }
    
        // Extends IConditionCollection.RemoveAt
        public void RemoveAt(int index)
        {
            if(updated != null)	// Raise the Updated event
                updated(this, new ConditionCollectionUpdatedEventArgs());

            list.RemoveAt(index);
        }

		#endregion

		#region ICollection Overrides

        // Extends Collection.IsSynchronized
        public bool IsSynchronized 
        {
            get
            {
                return false;
            }
        }

        // Extends Collection.Count
        public int Count 
        {
            get 
            {
                return list.Count;
            }
        }

        // Extends Collection.CopyTo
        public void CopyTo(Array array, int index) 
        {
            list.CopyTo(array, index);
        }

        // Extends Collection.SyncRoot
        public object SyncRoot 
        {
            get 
            {
                return list.SyncRoot;
            }
        }
        
        // Extends Collection.GetEnumerator
        public IEnumerator GetEnumerator() 
        {
            return list.GetEnumerator();
        }

		#endregion
    }

    /// <summary>
    /// Default empty argument class for <see cref="ConditionCollection"/> updates.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <b>Note:</b> @style.para.note@
    /// <see cref="ConditionCollectionUpdatedEventArgs"/> are <b>NOT</b> thread safe and must be used accordingly.
    /// @style.empty@</para>
    /// </remarks>
    public class ConditionCollectionUpdatedEventArgs : EventArgs
    {
        // Constructs a new instance of the object.
        public ConditionCollectionUpdatedEventArgs()
        {
			// Nothing to do here...
		}
	}
		
    /// <summary>
    /// The default <see cref="SmException"/> numeric prefix for JalvoVan.Std package.
    /// </summary>
	internal class Constants
	{
		// Constant prefix for all error messages in JalvoVan.Std
		internal const string ErrorNumberPrefix		= "e";
	}

    /// <summary>
    /// Argument class for <see cref="IIndexedCollection"/> updates.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <b>Note:</b> @style.para.note@
    /// <see cref="IndexedCollectionUpdatedEventArgs"/> are <b>NOT</b> thread safe and must be used accordingly.
    /// @style.empty@</para>
    /// </remarks>
    public class IndexedCollectionUpdatedEventArgs : EventArgs
    {
        // Holds the affected item's index
        private int                         itemIndex;

        // Constructs a new instance of the object.
        public IndexedCollectionUpdatedEventArgs()
        {
            // -1 is the value when no item position is given.
            itemIndex = -1;
        }

        // Constructs a new instance of the object.
        public IndexedCollectionUpdatedEventArgs(int itemIndex)
        {
            this.itemIndex = itemIndex;
        }

        // Provides the index of an added or removed item.
        public int ItemIndex
        {
            get
            {
                return itemIndex;
            }
        }
    }

    /// <summary>
    /// Argument class for <see cref="IndexedItem"/> updates.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <b>Note:</b> @style.para.note@
    /// <see cref="IndexedItemChangedEventArgs"/> are <b>NOT</b> thread safe and must be used accordingly.
    /// @style.empty@</para>
    /// </remarks>
    public class IndexedItemChangedEventArgs : EventArgs
    {
        // Holds the changed attribute name
        private string                      attributeName;

        // Holds the changed attribute new value
        private object                      newAttributeValue;

        // Constructs a new instance of the object according to the given values.
        public IndexedItemChangedEventArgs(string attributeName, object newAttributeValue)
        {
            this.attributeName      = attributeName;
            this.newAttributeValue  = newAttributeValue;
        }

        // Provides the changed attribute name
        public string AttributeName
        {
            get
            {
                return attributeName;
            }
        }

        // Provides the changed attribute new value
        public object NewAttributeValue
        {
            get
            {
                return newAttributeValue;
            }
        }
    }

    /// <summary>
    /// Provides indexing capability for <see cref="IIndexedCollection"/>.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <b>Note:</b> @style.para.note@
    /// <see cref="InternalCollectionIndexer"/> are thread safe.
    /// @style.empty@</para>
    /// </remarks>
    internal class InternalCollectionIndexer : ICollectionIndexer
    {
        // Holds the updated events subscribers
        private IndexerUpdatedEventHandler  updated;

        // Holds the parent indexable collection
        private IIndexedCollection          parentCollection;

        // Holds the hash of all the defined indexes (attributeName -> ArrayList)
        private Hashtable                   indexedAttributes;

        // Raised before the indexes are about to change
        private event IndexerUpdatedEventHandler Updated
        {
            // The indexer's own handlers only read the updated field; these accessors serialize
            // changes to it.
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                updated += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                updated -= value;
            }
        }

        // Constructs a new instance of the object based on the given parent collection.
        public InternalCollectionIndexer(IIndexedCollection parentCollection)
        {
            this.parentCollection = parentCollection;

            // Subscribe to relevant events...
            this.parentCollection.BeforeItemAdded += new IndexedCollectionUpdatedEventHandler(OnBeforeItemAddedToCollection);
            this.parentCollection.AfterItemAdded += new IndexedCollectionUpdatedEventHandler(OnAfterItemAddedToCollection);
            this.parentCollection.BeforeItemRemoved += new IndexedCollectionUpdatedEventHandler(OnBeforeItemRemovedFromCollection);
            this.parentCollection.AfterItemRemoved += new IndexedCollectionUpdatedEventHandler(OnAfterItemRemovedFromCollection);

            indexedAttributes = new Hashtable();
        }

        // Executed when an indexed item's changed
        private void OnIndexedItemChange(object sender, IndexedItemChangedEventArgs e)
        {
            // Enumerators are invalidated before the index changes, so an enumerator never walks a
            // half-moved list.
            if(updated != null)	// Raise the Updated event
                updated(this, new EventArgs());

            if( ContainsIndex(e.AttributeName) )
            {
                ArrayList indexList = (ArrayList)indexedAttributes[e.AttributeName];

                // The lock is the same indexes lock taken for adds and removes.
                lock(indexedAttributes)	// Forcing thread-safe updates to the index
                {
                    IIndexedItem sourceItem = (IIndexedItem)sender;
                    int compareVal = ((IComparable)e.NewAttributeValue).CompareTo( sourceItem[e.AttributeName] );
                    if(compareVal != 0)
                    {
                        // Find the place of the modified item
                        int sourceLoc = ItemLocationInIndex(indexList, e.AttributeName, (IIndexedItem)sender, -1);

                        // A hit would mean the -1 probe compared equal to a real entry, which the
                        // ordering rules out, so this is treated as corruption.
                        if(sourceLoc >= 0)
                        {
                            const int unknownError = 31800;
                            // The number is appended to the prefix, so this reports "e31800".
                            throw new ErrorHandling.SmException(Constants.ErrorNumberPrefix + unknownError, default(ErrorHandling.ErrorSeverity));
                        }

                        // Restore the complement, so 'sourceLoc' will be the lower index bound...
                        sourceLoc = ~sourceLoc;

                        // Locate the item in the index
                        // Nearby items might have the same value for this attribute, so we must find the modified item!...
                        bool found = false;		// To be able to throw an exception, in case not found...
                        // Walks the run of entries that share the old value, because several items
                        // may hold it. The entry to move is the one whose item is the sender
                        // itself.
                        for(;
                            sourceLoc < indexList.Count && 
                            ((IValueMapper)indexList[sourceLoc]).AttributeValue.CompareTo(sourceItem[e.AttributeName]) == 0;
                            sourceLoc++)
                        {
                            if( ((IValueMapper)indexList[sourceLoc]).ActualItem == sender )
                            {
                                found = true;
                                IValueMapper sourceMapper = (IValueMapper)indexList[sourceLoc];
                                // A probe with the new value and the item's real collection index.
                                // It finds where the entry belongs once the value changes, with
                                // ties ordered by position as in the list.
                                IValueMapper sourceMapper2 = new StandaloneValueMapper(
                                    e.AttributeName, (IComparable)e.NewAttributeValue,
                                    sourceMapper.CurrentCollectionIndex);

                                int destLoc = indexList.BinarySearch(sourceMapper2);
                                if(destLoc < 0)
                                    destLoc = ~destLoc;

                                // If destLoc equals sourceLoc or sourceLoc + 1, the entry is
                                // already between its correct neighbours, so it stays where it is.
                                if(sourceLoc != destLoc && sourceLoc + 1 != destLoc)
                                {
                                    indexList.RemoveAt(sourceLoc);

                                    // Removing the entry first shifts every later slot down by
                                    // one. For example, source 2 and dest 5 means the entry is
                                    // inserted at 4.
                                    if(destLoc > sourceLoc)
                                        --destLoc;

                                    // The same mapper object is reinserted rather than the probe,
                                    // so its collection index and its live reading from the
                                    // collection are kept.
                                    indexList.Insert(destLoc, sourceMapper);
                                }
                            }
                        }

                        // No entry in the old-value run points at the sender. The item is changing
                        // but is not in this index.
                        if(!found)
                        {
                            const int unknownError = 31801;
                            throw new ErrorHandling.SmException(Constants.ErrorNumberPrefix + unknownError, default(ErrorHandling.ErrorSeverity));
                        }
                    }
                }
            }
        }

        // Executed before an item is going to be added to the parent collection
        private void OnBeforeItemAddedToCollection(object sender, IndexedCollectionUpdatedEventArgs e)
        {
            if(updated != null)	// Raise the Updated event
                updated(this, new EventArgs());

            // Lock only when there are indexes to maintain; the after-handler makes the same check
            // before exiting.
            if(indexedAttributes.Count > 0)
                Monitor.Enter(indexedAttributes);	// Forcing thread-safe updates to the indexes
        }

        // Executed after an item had been added to the parent collection
        private void OnAfterItemAddedToCollection(object sender, IndexedCollectionUpdatedEventArgs e)
        {
            if(indexedAttributes.Count > 0)
            {
                try
                {
                IIndexedItem item = parentCollection.GetItemAt(e.ItemIndex);
                ArrayList attrNames = new ArrayList( indexedAttributes.Keys );

                for(int i = 0; i < attrNames.Count; i++)
                {
                    string attrName = (string)attrNames[i];
                    ArrayList indexList = (ArrayList)indexedAttributes[attrName];

                    // Positions at or above the insertion point move up by one before the new
                    // entry is searched for. Otherwise the new entry's index would collide with
                    // the item it displaced. For example, inserting at 3 moves the entry at 3 to
                    // 4, the entry at 4 to 5, and so on.
                    for(int j = 0; j < indexList.Count; j++)
                    {
                        IValueMapper mapper = (IValueMapper)indexList[j];
                        if(mapper.CurrentCollectionIndex >= e.ItemIndex)
                            ++mapper.CurrentCollectionIndex;
                    }

                    // The search uses the item's real position, so the result is exactly where
                    // value-then-position order places it.
                    int insertLoc = ItemLocationInIndex(indexList, attrName,
                        item, e.ItemIndex);

                    if(insertLoc < 0)		// This swap restores the upper bound index complement
                        insertLoc = ~insertLoc;

                    // The mapper keeps only a position and reads the value live from the
                    // collection. That is why positions must be shifted on every add and remove.
                    IValueMapper newVal = new CollectionValueMapper(attrName, e.ItemIndex, parentCollection);
                    indexList.Insert(insertLoc, newVal);
                }

                // Subscribe to item change events...
                IIndexedItem newItem = parentCollection.GetItemAt(e.ItemIndex);
                // New items are subscribed only while at least one index exists.
                // AddIndexByAttributeName subscribes the existing items when the first index is
                // created.
                newItem.Changed += new IndexedItemChangedEventHandler(OnIndexedItemChange);
                }
                finally
                {
                    Monitor.Exit(indexedAttributes);
                }
            }
        }

        // Executed before an item is going to be removed from the parent collection
        private void OnBeforeItemRemovedFromCollection(object sender, IndexedCollectionUpdatedEventArgs e)
        {
            if(updated != null)	// Raise the Updated event
                updated(this, new EventArgs());

            if(indexedAttributes.Count > 0)
            {
                Monitor.Enter(indexedAttributes);	// Forcing thread-safe updates to the indexes
                try
                {

                ArrayList attrNames = new ArrayList( indexedAttributes.Keys );
                IIndexedItem item = parentCollection.GetItemAt(e.ItemIndex);

                for(int i = 0; i < attrNames.Count; i++)
                {
                    string attrName = (string)attrNames[i];
                    ArrayList indexList = (ArrayList)indexedAttributes[attrName];

                    // Searching with the real position matches the item's own entry exactly, even
                    // when other items share its value.
                    int loc = ItemLocationInIndex(indexList, attrName,
                        item, e.ItemIndex);

                    if(loc < 0)
                    {
                        // Item not found, probably being found with another attribute value.
                        // As we don't actually use the changed item to search in the list,
                        // we have to search it manually at the collection location in the index list...

                        const int unknownError = 31801;
                        throw new ErrorHandling.SmException(Constants.ErrorNumberPrefix + unknownError, default(ErrorHandling.ErrorSeverity));
                    }

                    indexList.RemoveAt(loc);	// Remove the old item, if any...

                    // Positions above the removed one move down by one, so each remaining mapper
                    // still points at its own item. For example, removing at 3 turns 4 into 3.
                    for(int j = 0; j < indexList.Count; j++)
                    {
                        IValueMapper mapper = (IValueMapper)indexList[j];
                        if(mapper.CurrentCollectionIndex > e.ItemIndex)
                            --mapper.CurrentCollectionIndex;
                    }
                }
                }
                catch
                {
                    Monitor.Exit(indexedAttributes);
                    throw;
                }
            }
        }

        // Executed after an item had been removed from the parent collection
        private void OnAfterItemRemovedFromCollection(object sender, IndexedCollectionUpdatedEventArgs e)
        {
            if(indexedAttributes.Count > 0)
                Monitor.Exit(indexedAttributes);	// Releasing the manually locked collection
        }

        // Helper method to search 'relevantItem''s location in the 'index'...
        private int ItemLocationInIndex(ArrayList index, string attributeName, IIndexedItem relevantItem,
            int currentCollectionIndex)
        {
            IValueMapper compareObj = new StandaloneValueMapper(attributeName, relevantItem,
                currentCollectionIndex);

            return index.BinarySearch(compareObj);
        }

        // Retrieves the leading condition from the conditions collection, if such exists
        private ICondition GetLeadingCondition(IConditionCollection conditions)
        {
            IEnumerator conditionsEnum = conditions.GetEnumerator();
            ICondition cond = null;

            while(cond == null && conditionsEnum.MoveNext())
            {
                ICondition candidate = (ICondition)conditionsEnum.Current;
                if( indexedAttributes.ContainsKey(candidate.AttributeName) )
                    cond = candidate;
            }

            return cond;
        }

        // Gets the sorted array list (index) by the attribute name
        private ArrayList GetIndex(string attributeName)
        {
            if( ContainsIndex(attributeName) )
                return (ArrayList)indexedAttributes[attributeName];

            return null;		// No index
        }

        // Extends ICollectionIndexer.AddIndexByAttributeName
        public void AddIndexByAttributeName(string attributeName)
        {
            if( ContainsIndex(attributeName) )
            {
                const int indexExists = 31802;
                throw new ErrorHandling.SmException(Constants.ErrorNumberPrefix + indexExists, default(ErrorHandling.ErrorSeverity));
            }

            // Construct the new index...
            ArrayList newIndex = new ArrayList();
            for(int i = 0; i < parentCollection.Count; i++)
            {
                IValueMapper val = new CollectionValueMapper(attributeName, i, parentCollection);
                newIndex.Add(val);

                // The test runs before the new index is added to the hash, so items are subscribed
                // to Changed only once, when the first index is created.
                if(indexedAttributes.Count == 0)
                {
                    // No index already...
                    // We have to subscribe to indexed items' change event in the first time new index is going to be added to the class

                    IIndexedItem item = parentCollection.GetItemAt(i);
                    item.Changed += new IndexedItemChangedEventHandler(OnIndexedItemChange);
                }
            }

            // Sort relies on the mapper's CompareTo, which reads each item's current value through
            // the collection.
            newIndex.Sort();
            indexedAttributes.Add(attributeName, newIndex);
        }

        // Extends ICollectionIndexer.RemoveIndexByAttributeName
        public void RemoveIndexByAttributeName(string attributeName)
        {
            if( !ContainsIndex(attributeName) )
            {
                const int indexNotExists = 31803;
                throw new ErrorHandling.SmException(Constants.ErrorNumberPrefix + indexNotExists, default(ErrorHandling.ErrorSeverity));
            }

            indexedAttributes.Remove(attributeName);

            if(indexedAttributes.Count == 0)
            {
                // No more indexes...
                // It is pointless to keep the subscription to indexed items' change events

                IEnumerator colEnum = parentCollection.GetEnumerator();
                while( colEnum.MoveNext() )
                {
                    IIndexedItem item = (IIndexedItem)colEnum.Current;
                    item.Changed -= new IndexedItemChangedEventHandler(OnIndexedItemChange);
                }
            }
        }

        // Extends ICollectionIndexer.ContainsIndex
        public bool ContainsIndex(string attributeName)
        {
            return indexedAttributes.ContainsKey(attributeName);
        }

        // Extends ICollectionIndexer.GetEnumerator
        public IIndexedEnumerator GetEnumerator(IConditionCollection conditions)
        {
            return new IndexedEnumerator(this, conditions);
        }

        // Extends ICollectionIndexer.GetEnumerator
        public IIndexedEnumerator GetEnumerator(string attributeName)
        {
            return new SortedEnumerator(this, attributeName);
        }

        // Passes the indexer's updated event on to an enumerator's handler, which it holds weakly,
        // so that the subscription does not keep the enumerator alive and the enumerator's
        // finalizer can run and unsubscribe it.
        private class WeakIndexerUpdatedHandler
        {
            // Holds the enumerator's handler, which only the enumerator keeps alive
            private WeakReference       handler;

            public WeakIndexerUpdatedHandler(IndexerUpdatedEventHandler handler)
            {
                this.handler = new WeakReference(handler);
            }

            public void OnIndexerUpdate(object sender, EventArgs e)
            {
                IndexerUpdatedEventHandler target = (IndexerUpdatedEventHandler)handler.Target;
                if(target != null)
                    target(sender, e);
            }
        }

        // To enumerate through filtered and (possibly) sorted list of items
        private class IndexedEnumerator : IIndexedEnumerator
        {
            // Marks that there are no more matching items to return
            private const int           NO_MORE_ITEMS       = -10;

            // Holds the parent indexer object
            private InternalCollectionIndexer indexer;

            // Holds this enumerator's handler of the indexer's updated event
            private IndexerUpdatedEventHandler indexerUpdate;

            // Holds the subscription to the indexer's updated event, which holds indexerUpdate weakly
            private IndexerUpdatedEventHandler weakIndexerUpdate;

            // Holds the conditions for filtering
            private IConditionCollection conditions;

            // Holds the leading condition on which the filtering is based on
            private ICondition          leadingCondition;

            // Holds a reference to the index list with which we operate
            private ArrayList           leadingList;

            // Marks whether we are iterating through an index or the actual collection
            private bool                isIndex;

            // The current location in leadingList
            private int                 curLoc;

            private bool                isValid;

            // Holds the valid state of the enumerator
            public  bool                IsValid
            {
                get
                {
                    return isValid;
                }
            }

            /// <summary>
            /// The item's position in the parent collection. Without an index, the copy is in
            /// collection order, so the position in the copy is returned as is.
            /// </summary>
            public  int                 CurrentIndex
            {
                get
                {
                    if(!IsValid || curLoc == NO_MORE_ITEMS)
                    {
                        const int  illegalAccessToCurrentPropertyNumber = 31805;
                        throw new ErrorHandling.SmException(Constants.ErrorNumberPrefix + illegalAccessToCurrentPropertyNumber, default(ErrorHandling.ErrorSeverity));
                    }
                    return GetItemIndex(curLoc);
                }
            }
            
            // Constructs a new instance of the object based on the given conditions
            public IndexedEnumerator(InternalCollectionIndexer indexer, IConditionCollection conditions)
            {
                this.indexer = indexer;
                this.conditions = conditions;

                // Subscribe to updated events. The indexer outlives its enumerators, so it holds
                // the handler weakly.
                indexerUpdate = new IndexerUpdatedEventHandler(OnIndexerUpdate);
                weakIndexerUpdate = new IndexerUpdatedEventHandler(new WeakIndexerUpdatedHandler(indexerUpdate).OnIndexerUpdate);
                indexer.Updated += weakIndexerUpdate;
                conditions.Updated += new ConditionCollectionUpdatedEventHandler(OnConditionCollectionUpdate);

                Reset();
            }

            // Destructs the object and its sub-objects.
            ~IndexedEnumerator()
            {
                // Unsubscribe from updated events
                indexer.Updated -= weakIndexerUpdate;
                conditions.Updated -= new ConditionCollectionUpdatedEventHandler(OnConditionCollectionUpdate);
            }

            // Executed when the parent condition collection has been updated
            private void OnConditionCollectionUpdate(object sender, ConditionCollectionUpdatedEventArgs e)
            {
                isValid = false;
            }

            // Executed when the internal indexer of the parent collection has been updated
            private void OnIndexerUpdate(object sender, EventArgs e)
            {
                isValid = false;
            }

            // Retrieves an item from leadingList according to index i
            private IIndexedItem GetItem(int i)
            {
                if(isIndex)
                    return ((IValueMapper)leadingList[i]).ActualItem;

                return (IIndexedItem)leadingList[i];
            }

            // Retrieves an item's index from leadingList according to index i
            private int GetItemIndex(int i)
            {
                if(isIndex)
                    return ((IValueMapper)leadingList[i]).CurrentCollectionIndex;

                return i;
            }

            // helper function to set the initial location
            private void SetFirstIndexLocation()
            {
                IValueMapper val = new StandaloneValueMapper(leadingCondition.AttributeName, leadingCondition.AttributeValue, -1);
                curLoc = leadingList.BinarySearch(val);
                curLoc = ~curLoc;
            }

            // helper function to set the next found location
            private void SetNextLocation()
            {
                for(int i = curLoc + 1; i < leadingList.Count; i++)
                {
                    IIndexedItem tmpItem = GetItem(i);

                    // check if we can quit the loop because there aren't any more implicated items
                    if(isIndex && leadingCondition.AttributeValue.CompareTo( tmpItem[leadingCondition.AttributeName] ) != 0)
                    {
                        curLoc = NO_MORE_ITEMS;		// no more items to return
                        return;
                    }
	                
                    // iterate through the search lists and check for each item if it matches the conditions
                    bool bMatchAll = true;
                    for(int j = 0; bMatchAll && j < conditions.Count; j++)
                    {
                        // On an index, the leading condition is already met by the run, so it is
                        // not checked again. An empty condition collection matches every item.
                        if( (!isIndex) || (conditions[j] != leadingCondition) )
                        {
                            if( conditions[j].AttributeValue.CompareTo( tmpItem[conditions[j].AttributeName] ) != 0 )
                                bMatchAll = false;
                        }
                    }
                    if(bMatchAll)   // we have found the exact required item
                    {
                        curLoc = i;
                        return;
                    }
                }
                curLoc = NO_MORE_ITEMS;     // no more items to return
            }

            // Extends IIndexedEnumerator.Reset()
            public void Reset()
            {
                leadingCondition = indexer.GetLeadingCondition(conditions);
                if(leadingCondition != null)
                {
                    // we have found an indexed condition
                    leadingList  = indexer.GetIndex(leadingCondition.AttributeName);
                    // GetLeadingCondition only returns conditions whose attribute is indexed. This
                    // branch is reached only if the index disappears between the two calls.
                    if(leadingList == null)
                    {
                        const int noIndexFound = 31804;
                        throw new ErrorHandling.SmException(Constants.ErrorNumberPrefix + noIndexFound, default(ErrorHandling.ErrorSeverity));
                    }

                    isIndex = true;
                    SetFirstIndexLocation();
                    // Steps back one so that SetNextLocation, which starts at curLoc + 1, begins
                    // at the first entry of the run.
                    curLoc -= 1;
                }
                else
                {
                    // Copies the collection, so the scan covers the contents as they were at
                    // Reset.
                    leadingList     = new ArrayList(indexer.parentCollection);
                    curLoc          = -1;
                    isIndex         = false;
                }

                // Reset is the only way back to a valid state after an update.
                isValid = true;
            }

            // Extends IIndexedEnumerator.Current
            public object Current
            {
                get
                {
                    if(!IsValid || curLoc == NO_MORE_ITEMS)
                    {
                        const int  illegalAccessToCurrentPropertyNumber = 31805;
                        throw new ErrorHandling.SmException(Constants.ErrorNumberPrefix + illegalAccessToCurrentPropertyNumber, default(ErrorHandling.ErrorSeverity));
                    }
                    return GetItem(curLoc);
                }
            }

            // Extends IIndexedEnumerator.MoveNext()
            public bool MoveNext()
            {
                // An invalid enumerator stops rather than throwing; only Current and CurrentIndex
                // throw in that state.
                if(!IsValid || curLoc == NO_MORE_ITEMS)		// Invalid state or no more matching items found...
                    return false;

                SetNextLocation();

                if(curLoc == NO_MORE_ITEMS)				// No more matching items found...
                    return false;

                return true;
            }
        }

        // To enumerate through list of items
        private class SortedEnumerator : IIndexedEnumerator
        {
            // Marks that there are no more matching items to return
            private const int           NO_MORE_ITEMS       = -10;

            // Holds the parent indexer object
            private InternalCollectionIndexer indexer;

            // Holds this enumerator's handler of the indexer's updated event
            private IndexerUpdatedEventHandler indexerUpdate;

            // Holds the subscription to the indexer's updated event, which holds indexerUpdate weakly
            private IndexerUpdatedEventHandler weakIndexerUpdate;

            // Holds the name of the used attribute name
            private string              attributeName;

            // Holds a reference to the list with which we operate
            private ArrayList           leadingList;

            // Marks whether we are iterating through an index or the actual collection
            private bool                isIndex;

            // The current location in leadingList
            private int                 curLoc;

            private bool                isValid;

            // Holds the valid state of the enumerator
            public  bool                IsValid
            {
                get
                {
                    return isValid;
                }
            }

            public  int                 CurrentIndex
            {
                get
                {
                    if(!IsValid || curLoc == NO_MORE_ITEMS)
                    {
                        const int  illegalAccessToCurrentPropertyNumber = 31805;
                        throw new ErrorHandling.SmException(Constants.ErrorNumberPrefix + illegalAccessToCurrentPropertyNumber, default(ErrorHandling.ErrorSeverity));
                    }
                    return GetItemIndex(curLoc);
                }
            }

            // Constructs a new instance of the object based on the given attribute name
            public SortedEnumerator(InternalCollectionIndexer indexer, string attributeName)
            {
                this.indexer = indexer;
                this.attributeName = attributeName;

                // Subscribe to updated events. The indexer outlives its enumerators, so it holds
                // the handler weakly.
                indexerUpdate = new IndexerUpdatedEventHandler(OnIndexerUpdate);
                weakIndexerUpdate = new IndexerUpdatedEventHandler(new WeakIndexerUpdatedHandler(indexerUpdate).OnIndexerUpdate);
                indexer.Updated += weakIndexerUpdate;

                Reset();
            }

            // Destructs the object and its sub-objects.
            ~SortedEnumerator()
            {
                // Unsubscribe from updated events
                indexer.Updated -= weakIndexerUpdate;
            }

            // Executed when the internal indexer of the parent collection has been updated
            private void OnIndexerUpdate(object sender, EventArgs e)
            {
                isValid = false;
            }

            // Retrieves an item from leadingList according to index i
            private IIndexedItem GetItem(int i)
            {
                if(isIndex)
                    return ((IValueMapper)leadingList[i]).ActualItem;

                return (IIndexedItem)leadingList[i];
            }

            // Retrieves an item's index from leadingList according to index i
            private int GetItemIndex(int i)
            {
                if(isIndex)
                    return ((IValueMapper)leadingList[i]).CurrentCollectionIndex;

                return i;
            }

            // Extends IIndexedEnumerator.Reset
            public  void Reset()
            {
                // Looked up at each Reset, so an index added or removed since construction takes
                // effect.
                leadingList  = indexer.GetIndex(attributeName);
                if(leadingList != null)
                    isIndex = true;
                else
                {
                    isIndex = false;
                    leadingList = new ArrayList(indexer.parentCollection);
                }
                curLoc = -1;

                isValid = true;
            }

            // Extends IIndexedEnumerator.Current
            public object Current
            {
                get
                {
                    if(!IsValid || curLoc == NO_MORE_ITEMS)
                    {
                        const int  illegalAccessToCurrentPropertyNumber = 31805;
                        throw new ErrorHandling.SmException(Constants.ErrorNumberPrefix + illegalAccessToCurrentPropertyNumber, default(ErrorHandling.ErrorSeverity));
                    }
                    return GetItem(curLoc);
                }
            }

            // Extends IIndexedEnumerator.MoveNext()
            public bool MoveNext()
            {
                if(!IsValid || curLoc == NO_MORE_ITEMS)		// Invalid state or no more matching items found...
                    return false;

                // There is no filtering here: every entry is returned in turn.
                ++curLoc;
                if(curLoc >= leadingList.Count)
                {
                    curLoc = NO_MORE_ITEMS;
                    return false;
                }

                return true;
            }
        }

        // This interface value mapper is implemented by our concrete classes
        // It provides the ability to DESERIALIZE the index into the actual IIndexedItem(s)
        private interface IValueMapper : IComparable
        {
            IIndexedItem ActualItem { get; }
            IComparable AttributeValue { get; }
            int CurrentCollectionIndex { get; set; }
        }

        // An abstract implementation for IValueMapper
        // This class saves the index of the current item in the parent collection
        private abstract class AbstractValueMapper : IValueMapper
        {
            private string attributeName;
            private int currentCollectionIndex;

            public abstract IIndexedItem ActualItem { get; }
            public abstract IComparable AttributeValue	{ get; }

            public AbstractValueMapper(string attributeName, int currentCollectionIndex)
            {
                this.attributeName				= attributeName;
                this.CurrentCollectionIndex		= currentCollectionIndex;
            }

            protected string AttributeName
            {
                get
                {
                    return attributeName;
                }
            }

            // Holds the current item's index in the collection
            public int CurrentCollectionIndex
            {
                get
                {
                    return currentCollectionIndex;
                }
                set
                {
                    currentCollectionIndex = value;
                }
            }

            /// <summary>
            /// Order used by every index list and by its binary searches. Two entries that carry
            /// the same real collection index (neither is -1) and both have an item count as the
            /// same entry, and they must hold the same item. Otherwise entries sort by attribute
            /// value, and equal values sort by collection index. A probe built with index -1
            /// therefore sorts before every real entry with an equal value. For example, with
            /// entries B@2 and B@5 at positions 1 and 2, a probe for B@-1 is never equal to either,
            /// so BinarySearch returns ~1, the start of the B run.
            /// </summary>
            public int CompareTo(object obj)
            {
                IValueMapper val = (IValueMapper)obj;

                int compareIndex = CurrentCollectionIndex.CompareTo(val.CurrentCollectionIndex);
                int compareAttribute = AttributeValue.CompareTo(val.AttributeValue);

                // The item checks matter because a probe that carries only a new value has no
                // item, and it must fall through to the value ordering.
                if(CurrentCollectionIndex != -1 && val.CurrentCollectionIndex != -1 && compareIndex == 0
                    && this.ActualItem != null && val.ActualItem != null)
                {
                    // The values are from the same collection

                    if(ActualItem != val.ActualItem)
                    {
                        // Reaching here means two entries claim the same collection position but
                        // hold different items, so the index no longer matches the collection.
                        const int  shouldntBePossible = 31805;
                        throw new ErrorHandling.SmException(Constants.ErrorNumberPrefix + shouldntBePossible, default(ErrorHandling.ErrorSeverity));
                    }

                    return 0;
                }

                // Ties on value are broken by collection position. This keeps the order total, so
                // the position of each entry is fixed.
                if(compareAttribute == 0)
                    return compareIndex;

                return compareAttribute;
            }
        }

        // An implementation for IValueMapper used with the parent collection
        // When this type is used, the current collection index is known
        private class CollectionValueMapper : AbstractValueMapper
        {
            // Holds the parent collection
            private IIndexedCollection collection;

            public CollectionValueMapper(string attributeName, int currentIndex, IIndexedCollection collection)
                : base(attributeName, currentIndex)
            {
                this.collection = collection;
            }

            public override IIndexedItem ActualItem
            {
                get
                {
                    return collection.GetItemAt(CurrentCollectionIndex);
                }
            }

            public override IComparable AttributeValue
            {
                get
                {
                    return (IComparable)ActualItem[AttributeName];
                }
            }
        }

        // An implementation for IValueMapper used with a standalone item
        // When this type is used, the current collection index property is not relevant
        private class StandaloneValueMapper : AbstractValueMapper
        {
            // Holds the standalone item
            private IIndexedItem actualItem;

            // Updated attribute value
            // Used to locate the new position in the index before the item itself has been updated
            private IComparable newAttributeValue;

            public StandaloneValueMapper(string attributeName, IIndexedItem actualItem, int currentCollectionIndex)
                : base(attributeName, currentCollectionIndex)
            {
                this.actualItem				= actualItem;
                this.newAttributeValue		= null;
            }

            public StandaloneValueMapper(string attributeName, IComparable newAttributeValue, int currentCollectionIndex)
                : base(attributeName, currentCollectionIndex)
            {
                this.actualItem				= null;
                this.newAttributeValue		= newAttributeValue;
            }

            public override IIndexedItem ActualItem
            {
                get
                {
                    return actualItem;
                }
            }

            public override IComparable AttributeValue
            {
                get
                {
                    // A set newAttributeValue takes precedence. A null value means the value is
                    // read from the held item.
                    if(newAttributeValue != null)
                        return newAttributeValue;

                    return (IComparable)actualItem[AttributeName];
                }
            }
        }

        // Used to notify enumerators that the indexer is being updated
        private delegate void IndexerUpdatedEventHandler(object sender, EventArgs e);
    }

	#endregion

    /// <summary>
    /// Represents a delegate for the <see cref="IConditionCollection.Updated"/> event handler on modifications.
    /// </summary>
    /// <param name="sender">The IConditionCollection object that has been modified.</param>
    /// <param name="e">
    /// A <see cref="ConditionCollectionUpdatedEventArgs"/> object containing useful information
    /// regarding the collection.
    /// </param>
    public delegate void ConditionCollectionUpdatedEventHandler(object sender, ConditionCollectionUpdatedEventArgs e);

    /// <summary>
    /// Represents a delegate for the <see cref="IndexedCollection.BeforeItemAdded"/>, <see cref="IndexedCollection.AfterItemAdded"/>,
    /// <see cref="IndexedCollection.BeforeItemRemoved"/> and <see cref="IndexedCollection.AfterItemRemoved"/> event handlers on indexed collection modifications.
    /// </summary>
    public delegate void IndexedCollectionUpdatedEventHandler(object sender, IndexedCollectionUpdatedEventArgs e);

    /// <summary>
    /// Represents a delegate for the <see cref="IIndexedItem.Changed"/> event handler on item modifications.
    /// </summary>
    public delegate void IndexedItemChangedEventHandler(object sender, IndexedItemChangedEventArgs e);

	#region Interfaces

    /// <summary>
    /// Provides indexing capability for <see cref="IIndexedCollection"/>.
    /// </summary>
    public interface ICollectionIndexer
    {
        // Defines a new index on this collection object based on an aribute name
        // After an index is defined, all enumerator operations are influenced by it
        // It is the responsibility to define an index on every field on which these functions are likely to be used on
        void			AddIndexByAttributeName(string attributeName);

        // Removes an existing index by its attribute name
        void			RemoveIndexByAttributeName(string attributeName);

        // Detects whether a given attribute name matches an existing index
        bool			ContainsIndex(string attributeName);

        // Returns an enumerator according to a set of conditions by which to filter the collection
        IIndexedEnumerator GetEnumerator(IConditionCollection conditions);

        // Returns an enumerator through the collection, sorted by the given attribute when it is indexed
        IIndexedEnumerator GetEnumerator(string attributeName);
    }

    /// <summary>
    /// Represents a filter condition holder. Instances of this interface can be added to <see cref="IConditionCollection"/>.
    /// </summary>
    public interface ICondition
    {
        // Provides the name of the attribute to filter by
        string			AttributeName {get;}

        // Provides the relevant value to check against
        IComparable		AttributeValue {get;}
    }

    /// <summary>
    /// Represents a collection of filter conditions, used for indexing.
    /// </summary>
    public interface IConditionCollection :
           System.Collections.ICollection
    {
        // An event that is raised after a change occurs on the collection.
        // A ConditionCollectionUpdatedEventArgs object containing useful information
        // regarding the collection is passed to the event's delegates.
        event				ConditionCollectionUpdatedEventHandler Updated;

        // Replaces a filter condition on the given index with another one.
        ICondition			this[int i] {get; set;}

        // Extends System.Collections.ArrayList.Add
        int					Add(ICondition value);

        // Extends System.Collections.ArrayList.Insert
        void				Insert(int index, ICondition value);

        // Extends System.Collections.ArrayList.Remove
        void				Remove(ICondition value);

        // Extends System.Collections.ArrayList.RemoveAt
        void				RemoveAt(int index);
    }

    /// <summary>
    /// Represents a collection of <see cref="IIndexedItem"/> adding indexing abilities for it.
    /// </summary>
    public interface IIndexedCollection :
           System.Collections.ICollection
    {
        // Occurs before an item is added to the IndexedCollection.
        event				IndexedCollectionUpdatedEventHandler BeforeItemAdded;

        // After an item was added to the IndexedCollection.
        event				IndexedCollectionUpdatedEventHandler AfterItemAdded;

        // Occurs before an item is removed from the IndexedCollection.
        event				IndexedCollectionUpdatedEventHandler BeforeItemRemoved;

        // Occurs after an item was removed from the IndexedCollection.
        event				IndexedCollectionUpdatedEventHandler AfterItemRemoved;

        // Provides the indexer of this collection.
        ICollectionIndexer	Indexer {get;}

        // Returns the item in the index specified.
        IIndexedItem		GetItemAt(int index);
    }

    /// <summary>
    /// Represents an <see cref="IIndexedItem"/> sortable and filtering enumerator object.
    /// </summary>
    public interface IIndexedEnumerator :
           System.Collections.IEnumerator
    {
        // Marks whether the enumerator is in a valid state
        bool		IsValid {get;}

        // The current item's index in the collection
        int			CurrentIndex {get;}
    }

    /// <summary>
    /// Represents an item that its state can be monitored and detects changes within itself.
    /// </summary>
    public interface IIndexedItem
    {
        // An event that is raised after an item has been updated.
        // A IndexedItemChangedEventArgs object containing useful information
        // regarding the changed attribute is passed to the event's delegates.
        event				IndexedItemChangedEventHandler Changed;

        // Provides a value of the specified attribute.
        object				this[string attributeName] {	get;	}
    }

	#endregion
}
