/*
 * Keeps a forward key-to-value Hashtable and a reverse value-to-key Hashtable in step, so a key
 * can be found from its value by a hash lookup. The indexer, Add, Remove and Clear update both
 * tables. Keys, values, count, copying and enumeration read the forward table only.
 */
using System;
using System.Collections;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class BidirectionalHashtable : ICollection
    {
        private Hashtable hashtable;
        /// <summary>
        /// Points each value at the key that stored it last.
        /// </summary>
        private Hashtable keyByValue;

        public BidirectionalHashtable()
        {
            hashtable = new Hashtable();
            keyByValue = new Hashtable();
        }

        public object this[object key]
        {
            get
            {
                return hashtable[key];
            }
            set
            {
                // Overwriting a key drops the old value's reverse entry if it still points to this key.
                RemoveReverseEntry(key);
                hashtable[key] = value;
                keyByValue[value] = key;
            }
        }

        public IEnumerable Keys
        {
            get { return hashtable.Keys; }
        }

        public IEnumerable Values
        {
            get { return hashtable.Values; }
        }

        public object GetKeyByValue(object value)
        {
            return keyByValue[value];
        }

        public void Add(object key, object value)
        {
            // An existing key is left unchanged and no error is raised. Example: Add("a", 1) then
            // Add("b", 1) makes GetKeyByValue(1) return "b", and a later Remove("a") keeps that
            // reverse entry because it points to "b".
            if (!ContainsKey(key))
            {
                hashtable.Add(key, value);
                keyByValue[value] = key;
            }
        }

        public void Clear()
        {
            hashtable.Clear();
            keyByValue.Clear();
        }

        public void CopyTo(Array array, int index)
        {
            hashtable.CopyTo(array, index);
        }

        public int Count
        {
            get { return hashtable.Count; }
        }

        public object SyncRoot
        {
            get { return hashtable.SyncRoot; }
        }

        public bool IsSynchronized
        {
            get { return hashtable.IsSynchronized; }
        }

        public bool ContainsKey(object key)
        {
            return hashtable.ContainsKey(key);
        }

        public bool ContainsValue(object value)
        {
            return keyByValue.ContainsKey(value);
        }

        public IEnumerator GetEnumerator()
        {
            return hashtable.GetEnumerator();
        }

        /// <summary>
        /// Removes the forward entry and the reverse entry that points to the removed key.
        /// </summary>
        public void Remove(object key)
        {
            // Must run first, because it reads the old value from the forward table.
            RemoveReverseEntry(key);
            hashtable.Remove(key);
        }

        private void RemoveReverseEntry(object key)
        {
            // Hashtable returns null for a missing key, so a new key removes nothing.
            object oldValue = hashtable[key];
            if (oldValue != null && Equals(keyByValue[oldValue], key))
            {
                keyByValue.Remove(oldValue);
            }
        }
    }
}
