/*
 * Event data holding a single RefreshSubTree flag, fixed when the object is built and read-only
 * afterwards.
 */
using System;

namespace JalvoVan.Std.Integration.Common
{
    public class DocumentUpdatedArgs : EventArgs
    {
        private bool refreshSubTree;

        public DocumentUpdatedArgs(bool refreshSubTree)
        {
            this.refreshSubTree = refreshSubTree;
        }
        
        public bool RefreshSubTree
        {
            get { return refreshSubTree; }
        }
    }
}
