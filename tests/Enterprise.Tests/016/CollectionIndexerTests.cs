/*
 * Tests CollectionIndexer against a collection and items written as its consumers would write
 * them. Items raises the before and after add and remove events around each ArrayList change, and
 * Item raises Changed before storing a new value, so the indexer sees changes through those
 * events. The tests check indexed and filtered enumeration after adds, removes and value changes.
 * They also check that an enumerator goes invalid once a change affects its result, that dropped
 * enumerators do not stay reachable, and which misuse throws SmException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using JalvoVan.Std.Collections;
using JalvoVan.Std.ErrorHandling;
using Xunit;

namespace Enterprise.Tests.Part016
{
    public class CollectionIndexerTests
    {
        /// <summary>An item as the consumers write them: it reports a change before taking the value.</summary>
        private class Item : IIndexedItem
        {
            /// <summary>
            /// Attribute values by name; the indexer reads them through the string indexer.
            /// </summary>
            private readonly Hashtable values = new Hashtable();
            public readonly string Name;
            public event IndexedItemChangedEventHandler Changed;
            public Item(string name, string color, int size) { Name = name; values["color"] = color; values["size"] = size; }
            public object this[string attributeName] { get { return values[attributeName]; } }
            public void Set(string attributeName, object value)
            {
                // The event fires while the old value is still stored, so a handler can read the
                // old value through the indexer and the new one from the event arguments.
                if (Changed != null) Changed(this, new IndexedItemChangedEventArgs(attributeName, value));
                values[attributeName] = value;
            }
        }

        /// <summary>A collection as the consumers write them, raising the add/remove events around each change.</summary>
        private class Items : ArrayList, IIndexedCollection
        {
            /// <summary>
            /// Add and RemoveAt invoke these without a null check, so each needs a handler attached
            /// before the first change.
            /// </summary>
            public event IndexedCollectionUpdatedEventHandler BeforeItemAdded, AfterItemAdded, BeforeItemRemoved, AfterItemRemoved;
            public readonly ICollectionIndexer indexer;
            /// <summary>
            /// The indexer is created with the collection itself, before any item is added.
            /// </summary>
            public Items() { indexer = new CollectionIndexer(this); }
            public ICollectionIndexer Indexer { get { return indexer; } }
            public IIndexedItem GetItemAt(int index) { return (IIndexedItem)this[index]; }
            public override int Add(object item)
            {
                // Count is the index the new item will take, e.g. 2 when two items are present.
                BeforeItemAdded(this, new IndexedCollectionUpdatedEventArgs(Count));
                int index = base.Add(item);
                AfterItemAdded(this, new IndexedCollectionUpdatedEventArgs(index));
                return index;
            }
            public override void RemoveAt(int index)
            {
                // Both remove events carry the same index: the position the item held before
                // removal.
                BeforeItemRemoved(this, new IndexedCollectionUpdatedEventArgs(index));
                base.RemoveAt(index);
                AfterItemRemoved(this, new IndexedCollectionUpdatedEventArgs(index));
            }
        }

        /// <summary>
        /// Drains the enumerator into item names, in the order it yields them.
        /// </summary>
        private static List<string> Names(IEnumerator enumerator)
        {
            List<string> names = new List<string>();
            while (enumerator.MoveNext()) names.Add(((Item)enumerator.Current).Name);
            return names;
        }

        /// <summary>
        /// Builds a single equality condition on one attribute.
        /// </summary>
        private static ConditionCollection Where(string attribute, IComparable value)
        {
            ConditionCollection conditions = new ConditionCollection();
            conditions.Add(new Condition(attribute, value));
            return conditions;
        }

        [Fact]
        public void IndexedAndFilteredEnumerationFollowsAddsRemovesAndChanges()
        {
            Items items = new Items();
            items.Add(new Item("a", "red", 3));
            items.Add(new Item("b", "blue", 1));
            // The indexes are added after two items are already in, so they must take in existing
            // items as well as later adds.
            items.Indexer.AddIndexByAttributeName("color");
            items.Indexer.AddIndexByAttributeName("size");
            Item c = new Item("c", "red", 2);
            items.Add(c);
            Item d = new Item("d", "blue", 0);
            items.Add(d);

            Assert.Equal(new[] { "a", "c" }, Names(items.Indexer.GetEnumerator(Where("color", "red"))));
            // The size index yields items by ascending size: d 0, b 1, c 2, a 3.
            Assert.Equal(new[] { "d", "b", "c", "a" }, Names(items.Indexer.GetEnumerator("size")));

            // Created before d changes, so it is expected to go stale.
            IIndexedEnumerator stale = items.Indexer.GetEnumerator(Where("color", "red"));
            // d turns red, which changes the red filter's result; the enumerator made before
            // reports IsValid false and MoveNext false instead of yielding a mixed result.
            d.Set("color", "red");
            Assert.False(stale.IsValid);
            Assert.False(stale.MoveNext());
            // A fresh enumerator gives a, c, d, so the filtered order follows collection order.
            Assert.Equal(new[] { "a", "c", "d" }, Names(items.Indexer.GetEnumerator(Where("color", "red"))));

            // Removing a takes it out of both indexes; c's size then becomes 9, so by size the
            // order is d 0, b 1, c 9.
            items.RemoveAt(0);
            c.Set("size", 9);
            Assert.Equal(new[] { "c", "d" }, Names(items.Indexer.GetEnumerator(Where("color", "red"))));
            Assert.Equal(new[] { "d", "b", "c" }, Names(items.Indexer.GetEnumerator("size")));

            // Two conditions keep only items that match both: red with size 0 leaves d.
            ConditionCollection both = Where("color", "red");
            both.Add(new Condition("size", 0));
            Assert.Equal(new[] { "d" }, Names(items.Indexer.GetEnumerator(both)));
        }

        /// <summary>Looks an item up as IndexOf does: takes the first match and drops the enumerator.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static WeakReference FirstMatch(Items items, bool sorted)
        {
            // sorted picks an index-ordered enumerator and otherwise a filtered one; the caller
            // alternates so both kinds are checked. Because the method is not inlined, only the
            // WeakReference points to the enumerator once it returns.
            IIndexedEnumerator enumerator = sorted ? items.Indexer.GetEnumerator("color") : items.Indexer.GetEnumerator(Where("color", "red"));
            Assert.True(enumerator.MoveNext());
            return new WeakReference(enumerator);
        }

        [Fact]
        public void DroppedEnumeratorsAreCollectedWhileTheCollectionLives()
        {
            Items items = new Items();
            items.Add(new Item("a", "red", 3));
            items.Indexer.AddIndexByAttributeName("color");
            List<WeakReference> enumerators = new List<WeakReference>();
            // 100 lookups, half of each kind.
            for (int i = 0; i < 100; i++) enumerators.Add(FirstMatch(items, i % 2 == 0));

            // Collect, wait for finalizers, collect again, so objects released by a finalizer are
            // gone too before counting.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            // No enumerator may survive while items, and so its indexer, is still reachable; an
            // indexer keeping strong references to its enumerators would fail this.
            Assert.Equal(0, enumerators.FindAll(delegate(WeakReference enumerator) { return enumerator.IsAlive; }).Count);
            // Keeps items reachable up to here, so the check runs while the collection lives.
            GC.KeepAlive(items);
        }

        [Fact]
        public void IndexErrorsAreSmExceptions()
        {
            Items items = new Items();
            items.Indexer.AddIndexByAttributeName("color");
            // Adding an index twice and removing one never added both throw SmException.
            Assert.Throws<SmException>(() => items.Indexer.AddIndexByAttributeName("color"));
            Assert.Throws<SmException>(() => items.Indexer.RemoveIndexByAttributeName("size"));
            IIndexedEnumerator enumerator = items.Indexer.GetEnumerator("color");
            Assert.False(enumerator.MoveNext());
            // Current after MoveNext has returned false throws, here on an empty collection.
            Assert.Throws<SmException>(() => enumerator.Current);
        }
    }
}
