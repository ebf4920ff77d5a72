/*
 * Stores lifecycle lookup options keyed by their Value string and keeps a second map keyed by
 * Index, so enumeration comes out in ascending Index order. Add writes to both maps, while
 * Contains and Count read only the Value map. The Index map is not serialized, and its property
 * rebuilds it from the Value map whenever it is null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JalvoVan.Std.VC.Common;
using JalvoVan.Std.VC.Common.Collections;
using JalvoVan.Std.VC.Common.Utilities;

namespace JalvoVan.Std.VC.Data
{
    [Serializable]
    internal class LifecycleLookupOptionCollection : ILifecycleLookupOptionCollection
    {

        #region Fields

        private Dictionary<string, ILifecycleLookupOption> m_options;

        /// <summary>
        /// Left out of serialization because it can be rebuilt from m_options. After
        /// deserialization it starts null and is rebuilt by SortedOptions on first use.
        /// </summary>
        [NonSerialized]
        private SortedDictionary<Int32, ILifecycleLookupOption> m_sortedOptions;

        #endregion Fields

        #region Properties

        private Dictionary<string, ILifecycleLookupOption> Options
        {
            get
            {
                if (this.m_options == null)
                {
                    this.m_options = new Dictionary<string, ILifecycleLookupOption>();
                }
                return this.m_options;
            }
        }

        /// <summary>
        /// Rebuilds from the Value map when the field is null. If two options share an Index, the
        /// one enumerated last takes that slot.
        /// </summary>
        private SortedDictionary<Int32, ILifecycleLookupOption> SortedOptions
        {
            get
            {
                if (this.m_sortedOptions == null)
                {
                    this.m_sortedOptions = new SortedDictionary<Int32, ILifecycleLookupOption>();
                    foreach (ILifecycleLookupOption lookupOption in this.Options.Values)
                    {
                        this.m_sortedOptions[lookupOption.Index] = lookupOption;
                    }
                }
                return this.m_sortedOptions;
            }
        }

        #endregion Properties

        #region Ctor

        internal LifecycleLookupOptionCollection()
        {
            this.m_options = new Dictionary<string, ILifecycleLookupOption>();
            this.m_sortedOptions = new SortedDictionary<int, ILifecycleLookupOption>();
        }

        #endregion Ctor

        #region ILifecycleLookupOptionCollection Members

        public void Add(ILifecycleLookupOption option)
        {
            if (option == null)
            {
                CommonFactory.Instance.GetLogger(LoggerContextsEnum.ClassLevel).LogNullParameterError("option");
                throw new ArgumentNullException("option");
            }
            // Replacing an option with the same Value first drops the old option's Index entry.
            // For example, adding (1,"a") and then (2,"a") leaves Index 2 as the only entry, not
            // both 1 and 2.
            if (this.Options.ContainsKey(option.Value))
            {
                ILifecycleLookupOption lookupOption = this.Options[option.Value];
                this.SortedOptions.Remove(lookupOption.Index);
            }
            this.Options[option.Value] = option;
            this.SortedOptions[option.Index] = option;
        }

        /// <summary>
        /// A null value returns false instead of reaching Dictionary.ContainsKey, which throws on a
        /// null key.
        /// </summary>
        public bool Contains(string value)
        {
            if (value == null)
            {
                return false;
            }
            return this.Options.ContainsKey(value);
        }

        /// <summary>
        /// Counts distinct Value keys, not Index entries.
        /// </summary>
        public int Count
        {
            get { return this.Options.Count; }
        }

        #endregion ILifecycleLookupOptionCollection Members

        #region IEnumerable<ILifecycleLookupOption> Members

        /// <summary>
        /// Yields options in ascending Index order rather than insertion order.
        /// </summary>
        public IEnumerator<ILifecycleLookupOption> GetEnumerator()
        {
            return this.SortedOptions.Values.GetEnumerator();
        }

        #endregion IEnumerable<ILifecycleLookupOption> Members

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.SortedOptions.Values.GetEnumerator();
        }

        #endregion IEnumerable Members
    }
}
