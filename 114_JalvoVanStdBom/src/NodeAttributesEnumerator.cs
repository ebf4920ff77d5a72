/*
 * Adapts a Hashtable enumerator to the node attribute interfaces by wrapping each DictionaryEntry
 * as a NodeAttributeEntry, whose Name is the key and whose Value is the value. Order follows the
 * Hashtable, not the order in which attributes were set.
 */
using System.Collections;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom
{
    class NodeAttributesEnumerator : IEnumerator
    {
        private readonly IDictionaryEnumerator dictionaryEnumerator;

        public NodeAttributesEnumerator(IDictionaryEnumerator dictionaryEnumerator)
        {
            this.dictionaryEnumerator = dictionaryEnumerator;
        }

        #region IEnumerator Members

        public bool MoveNext()
        {
            return dictionaryEnumerator.MoveNext();
        }

        public object Current
        {
            // Each read of Current builds a new wrapper. Like the underlying enumerator, it throws
            // before the first MoveNext and after the end.
            get { return new NodeAttributeEntry((DictionaryEntry)dictionaryEnumerator.Current); }
        }

        public void Reset()
        {
            dictionaryEnumerator.Reset();
        }

        #endregion
    }

    class NodeAttributeEntry : INodeAttribute
    {
        private readonly DictionaryEntry dictionaryEntry;

        public NodeAttributeEntry(DictionaryEntry dictionaryEntry)
        {
            this.dictionaryEntry = dictionaryEntry;
        }

        #region INodeAttribute Members

        public string Name
        {
            // This cast requires string keys; any other key type throws InvalidCastException here.
            get { return ((string)dictionaryEntry.Key); }
        }

        public object Value
        {
            get { return dictionaryEntry.Value; }
        }

        #endregion
    }
}
