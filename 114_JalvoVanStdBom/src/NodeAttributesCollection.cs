/*
 * A name-keyed attribute bag on a Hashtable. The indexer reads and writes values, enumeration
 * yields NodeAttributeEntry name/value pairs, and Contains is not supported.
 */
using System;
using System.Collections;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom
{
	public class NodeAttributesCollection : INodeAttributes
	{
        #region INodeAttributes Members

		private Hashtable attributes = new Hashtable();

        public object this[string Index]
        {
            get
            {
                // Hashtable returns null for a missing name instead of throwing, and setting an
                // existing name replaces its value.
                return attributes[Index];
            }
            set
            {
                attributes[Index] = value;
            }
        }

        public bool Contains(global::JalvoVan.Std.Data.Interfaces.INodeAttributes neededAttributes)
        {
            throw new NotSupportedException();
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return new NodeAttributesEnumerator(attributes.GetEnumerator());
        }

        public int Count
        {
            get { return attributes.Count; }
        }

        #endregion
    }
}
