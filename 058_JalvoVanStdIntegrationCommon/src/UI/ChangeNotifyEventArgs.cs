/*
 * Event data that carries one value of any type, set in the constructor and read through Args.
 */
using System;

namespace JalvoVan.Std.Integration.Common.UI
{
    public class ChangeNotifyEventArgs<T> : EventArgs
    {
        T args;
        public ChangeNotifyEventArgs(T args)
        {
            this.args = args;
        }
        public T Args { get { return this.args; } }
    }
}
