/*
 * Declares contracts for a string-keyed tree of linked nodes and for a list type that adds
 * AddRange.
 */
using System.Collections.Generic;

namespace JalvoVan.Std.Integration.Common
{
    public interface IDataTree
    {
        int AddItem(string nodeKey, INode node);
        int AddItem(string parentKey, string nodeKey, INode node, ILink link);
        bool Contains(string nodeKey);
        int GetNodeId(string key);
        INode this[string key] { get; }
        IList<string> StartingTreeKeys { get; }
        void Clear();
    }

    public interface IDistinctList<T> : IList<T>
    {
        /// <summary>
        /// The new modifier hides IList&lt;T&gt;.Add, so calls made through an IList&lt;T&gt;
        /// reference bind to the inherited Add instead.
        /// </summary>
        new void Add(T item);
        void AddRange(IEnumerable<T> collection);
    }
}
