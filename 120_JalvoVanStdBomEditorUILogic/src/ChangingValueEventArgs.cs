/*
 * Carries a proposed value to handlers of a cancelable event, so they can inspect it and set
 * Cancel to refuse it.
 */
using System.ComponentModel;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class ChangingValueEventArgs : CancelEventArgs
    {
        private readonly object value;

        public ChangingValueEventArgs(object value)
        {
            this.value = value;
        }

        public object Value
        {
            get
            {
                return this.value;
            }
        }
    }
}
