/*
 * Event data carrying the document node an event concerns, stored as given and exposed read-only.
 */
using System;

namespace JalvoVan.Std.Integration.Common
{
    public class DocumentEventArgs : EventArgs
    {
        private IDocumentNode currentDocument;

        public DocumentEventArgs(IDocumentNode currentDocument)
        {
            this.currentDocument = currentDocument;
        }

        public IDocumentNode CurrentDocument
        {
            get
            {
                return currentDocument;
            }
        }
    }
}
