/*
 * Declares a collection of lookup options that can be added to, counted, enumerated and searched
 * by value string.
 */
using System;
using System.Collections.Generic;

namespace JalvoVan.Std.VC.Data
{
    internal interface ILifecycleLookupOptionCollection : IEnumerable<ILifecycleLookupOption>
    {

        void Add(ILifecycleLookupOption option);

        bool Contains(string value);

        Int32 Count { get; }

    }
}
