/*
 * Declares an indexable collection of display mapping conditions with add, remove, clear,
 * membership test and count. It extends non-generic IEnumerable, so enumerating it yields untyped
 * objects.
 */
using System.Collections.Generic;
using System.Collections;

namespace JalvoVan.Std.Bom.Maps.UI.Logic
{
    public interface IDisplayMappingConditions : IEnumerable
    {
        void Add(IDisplayMappingCondition displayMappingCondition);

        void Remove(IDisplayMappingCondition displayMappingCondition);

        void Clear();

        bool Contains(IDisplayMappingCondition displayMappingCondition);

        int Count
        {
            get;
        }

        IDisplayMappingCondition this[int index]
        {
            get;
        }
    }
}
