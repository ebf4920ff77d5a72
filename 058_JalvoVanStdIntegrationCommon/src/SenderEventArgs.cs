/*
 * Event data carrying an arbitrary sender object, stored as given and only readable afterwards.
 */
using System;

namespace JalvoVan.Std.Integration.Common
{
    public class SenderEventArgs : EventArgs
    {
        private object sender;

        public SenderEventArgs(object sender)
        {
            this.sender = sender;
        }

        public object Sender
        {
            get { return sender; }
        }
    }
}
