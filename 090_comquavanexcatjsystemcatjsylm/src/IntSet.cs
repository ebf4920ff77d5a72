using System;

namespace com.quavanex.catjsystem.catjsylm
{
    /// <summary>
    /// Vector that keeps no duplicate elements and caches its array form.
    /// </summary>
    public class IntSet : java.util.Vector
    {
        /// <summary>
        /// Cached result of toArray. It is rebuilt whenever it no longer matches the contents.
        /// </summary>
        private Object[] array;

        public override bool add(Object obj)
        {
            // Duplicates are rejected using the elements' equality test, and the cache is kept.
            if (contains(obj))
                return false;
            array = null;
            addElement(obj);
            return true;
        }

        public override bool remove(Object obj)
        {
            // The cache is cleared only when something was actually removed.
            if (removeElement(obj))
            {
                array = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Repeated calls return the same array object until the set changes, so callers should not
        /// modify it.
        /// </summary>
        public override object[] toArray()
        {
            if (array == null || !arrayMatches())
            {
                this.array = new Object[this.size()];
                copyInto(array);
            }
            return array;
        }

        private bool arrayMatches()
        {
            if (array.Length != this.size())
                return false;
            for (int i = 0; i < array.Length; i++)
            {
                if (!Object.ReferenceEquals(array[i], this.elementAt(i)))
                    return false;
            }
            return true;
        }

        public IntSet() : base()
        {
            this.array = null;
        }
    }
}
