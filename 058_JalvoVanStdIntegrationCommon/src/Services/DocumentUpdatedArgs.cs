/*
 * Event data with a read-only IsUpdated flag backed by a private field.
 */
using System;
using System.Windows.Forms;

namespace JalvoVan.Std.Integration.Common.Services
{
    public class DocumentUpdatedArgs : EventArgs
    {
        private bool updated;

        public bool IsUpdated
        {
            get { return this.updated; }
        }
    }
}
