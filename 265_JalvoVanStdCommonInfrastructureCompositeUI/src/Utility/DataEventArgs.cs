// Replacement for the Composite UI block (the product's copy under its own names): event data of one value.
using System;

namespace JalvoVan.Std.Common.Infrastructure.CompositeUI.Utility
{
    public class DataEventArgs<T> : EventArgs
    {
        public DataEventArgs(T data) { Data = data; }
        public T Data { get; private set; }
    }
}
