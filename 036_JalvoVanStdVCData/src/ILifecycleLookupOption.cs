using System;
using JalvoVan.Std.VC.Common.Collections;

namespace JalvoVan.Std.VC.Data
{
    /// <summary>
    /// One selectable lookup entry: a position, a stored value and its display text.
    /// </summary>
    internal interface ILifecycleLookupOption
    {
        /// <summary>
        /// Gets Index value
        /// </summary>
        int Index { get; }

        /// <summary>
        /// Gets Value
        /// </summary>
        string Value { get; }

        /// <summary>
        /// Gets DisplayName
        /// </summary>
        string DisplayName { get; }

    }
}
