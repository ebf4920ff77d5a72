/*
 * Contract for a cache that answers queries for a node, reports its size and exposes its backing
 * Hashtable.
 */
using System;
using System.Collections;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface IStorageCache
    {
        ICollection Query(INode node, IQueryDefinition queryDefinition);
        Int32 Size();
        Hashtable GetStorage();
    }
}
