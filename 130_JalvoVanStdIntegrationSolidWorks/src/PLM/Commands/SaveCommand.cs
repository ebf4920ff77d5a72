using System.Collections.Generic;
using JalvoVan.Std.Integration.SolidWorks.Jobs;
using SolidWorks.Interop.swdocumentmgr;

namespace JalvoVan.Std.Integration.SolidWorks.PLM.Commands
{
    public interface ISaveCommand
    {
        bool StandardPart { get; set; }
        bool Execute();
    }

    public interface IBulkLoadCommand
    {
        void Add(ISaveCommand command);
        bool Execute();
    }

    public interface IAddToolboxDocumentCommand
    {
        string Target { set; }
        bool Execute();
    }

    /// <summary>
    /// Saves a document into the PLM: an open document is saved in SolidWorks first, and its PLM
    /// data is refreshed afterwards by an update job on the add-in's job queue.
    /// </summary>
    public class SaveCommand : Command, ISaveCommand
    {
        private readonly IPLMDocument document;
        private readonly string filePath;
        private readonly SwDmDocumentType docType;
        private readonly bool isVirtual;

        public SaveCommand(IPLMDocument doc)
        {
            document = doc;
            filePath = doc.FilePath;
            docType = (SwDmDocumentType)doc.ModelDoc.GetType();
        }

        public SaveCommand(string filePath, SwDmDocumentType docType, bool isVirtual)
        {
            this.filePath = filePath;
            this.docType = docType;
            this.isVirtual = isVirtual;
        }

        public bool StandardPart { get; set; }

        public bool Execute()
        {
            if (document != null)
            {
                int errors = 0, warnings = 0;
                if (!document.ModelDoc.Save3(1, ref errors, ref warnings))
                    return false;
            }
            if (!SWApplicationManager.Instance.PlmService.Save(filePath, docType, isVirtual, StandardPart))
                return false;
            PostExecute();
            return true;
        }

        protected override void PostExecute()
        {
            if (document != null)
                SWApplicationManager.Instance.AppJobQueue.Push(new JobUpdateDocumentAndRefreshSubtree(document));
        }
    }

    /// <summary>Saves several documents into the PLM, in the order added; false when one fails.</summary>
    public class BulkLoadCommand : Command, IBulkLoadCommand
    {
        private readonly List<ISaveCommand> commands = new List<ISaveCommand>();

        public void Add(ISaveCommand command)
        {
            commands.Add(command);
        }

        public bool Execute()
        {
            bool success = true;
            foreach (ISaveCommand command in commands)
                success &= command.Execute();
            return success;
        }
    }
}
