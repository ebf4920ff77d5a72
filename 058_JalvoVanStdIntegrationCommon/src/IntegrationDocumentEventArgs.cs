/*
 * Event data carrying one IIntegrationDocument, set by the constructor and exposed through a
 * read-only property; a null document is kept as null.
 */
using System;

namespace JalvoVan.Std.Integration.Common
{
    public class IntegrationDocumentEventArgs : EventArgs
    {
        private IIntegrationDocument currentDocument;

        public IntegrationDocumentEventArgs(IIntegrationDocument currentDocument)
        {
            this.currentDocument = currentDocument;
        }

        public IIntegrationDocument CurrentDocument
        {
            get
            {
                return currentDocument;
            }
        }
    }
}
