using System;
using System.Collections;

namespace JalvoVan.Std.Foundation.Data.Queries
{
    /// <summary>
    /// A query on the PLM object store.
    /// </summary>
    public interface IQuery
    {
    }

    /// <summary>
    /// The selected attributes of a query.
    /// </summary>
    public interface ISelectSection
    {
    }

    /// <summary>
    /// The ordering of a query's result.
    /// </summary>
    public interface IOrderBySection
    {
    }

    /// <summary>
    /// The links a multi-link query follows, in order.
    /// </summary>
    public class LinkInfoCollection : CollectionBase
    {
        public ILinkInfo this[int index]
        {
            get { return (ILinkInfo)List[index]; }
        }

        public int Add(ILinkInfo linkInfo)
        {
            return List.Add(linkInfo);
        }
    }
}

namespace JalvoVan.Std.Foundation.Data
{
    /// <summary>
    /// Attribute names by class id (short); kept in a page's view state, so serializable.
    /// </summary>
    [Serializable]
    public class ClassAttributesDictionary : Hashtable
    {
        public ClassAttributesDictionary()
        {
        }

        protected ClassAttributesDictionary(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}

namespace JalvoVan.Std.Foundation.Data.DataSource
{
    /// <summary>
    /// The attributes a result is sorted on, as attribute name and direction pairs.
    /// </summary>
    public class SortAttributeCollection : CollectionBase
    {
        public void Add(string attributeName, SortDirectionEnum direction)
        {
            List.Add(new DictionaryEntry(attributeName, direction));
        }

        public DictionaryEntry this[int index]
        {
            get { return (DictionaryEntry)List[index]; }
        }
    }
}
