using System;
using JalvoVan.Std.Integration.Common;

namespace JalvoVan.Std.Integration.SolidWorks.PLM.Commands
{
    /// <summary>
    /// Shared factory. Each call builds a new command, and nothing is cached.
    /// </summary>
    public class SaveCommandFactory : ISaveCommandFactory
    {
        private static ISaveCommandFactory instance;

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveCommandFactory"/> class.
        /// </summary>
        private SaveCommandFactory()
        {
        }

        #region ISaveCommandFactory Members

        /// <summary>
        /// Gets or sets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static ISaveCommandFactory Instance
        {
            // Created on first read. A setter can swap in another factory, and null makes the next
            // read create a new one.
            get
            {
                if (instance == null)
                {
                    instance = new SaveCommandFactory();
                }
                return instance;
            }
            set
            {
                instance = value;
            }
        }

        /// <summary>
        /// Gets the new save command.
        /// </summary>
        /// <param name="doc">The doc.</param>
        /// <returns></returns>
        public ISaveCommand GetNewSaveCommand(IPLMDocument doc)
        {
            // Builds a save command for a document that is already open.
            return new SaveCommand(doc);
        }

        /// <summary>
        /// Gets the new save command for offline.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="docType">Type of doc.</param>
        /// <param name="isVirtual">If virtual document</param>
        /// <returns></returns>
        public ISaveCommand GetNewSaveCommand(string filePath, global::SolidWorks.Interop.swdocumentmgr.SwDmDocumentType docType,
            bool isVirtual)
        {
            // Builds a save command from a file path and a Document Manager type, with no open
            // document.
            return new SaveCommand(filePath, docType, isVirtual);
        }

        /// <summary>
        /// Gets the new bulk load command.
        /// </summary>
        /// <returns></returns>
        public IBulkLoadCommand GetNewBulkLoadCommand()
        {
            return new BulkLoadCommand();
        }

        #endregion
    }
}
