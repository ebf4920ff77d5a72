using System.Collections.Generic;
using System.IO;
using JalvoVan.Std.Integration.Common;
using JalvoVan.Std.Integration.SolidWorks.CAD;
using JalvoVan.Std.Integration.SolidWorks.PLM.Open;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swdocumentmgr;

namespace JalvoVan.Std.Integration.SolidWorks.PLM
{
    /// <summary>A SolidWorks document managed in the PLM.</summary>
    public interface IPLMDocument : IIntegrationDocument, ISWDocument
    {
    }

    /// <summary>The lifecycle state the add-in shows for the active document.</summary>
    public interface IPLMState
    {
    }

    /// <summary>Lifecycle operations of the add-in.</summary>
    public interface ILFCManager
    {
    }

    public interface IPLMDocumentFactory
    {
        IPLMDocument GetDocument(IModelDoc2 modelDoc);
    }

    /// <summary>Gives the open document of a model, kept by the add-in's open documents storage.</summary>
    public class PLMDocumentFactory : IPLMDocumentFactory
    {
        public IPLMDocument GetDocument(IModelDoc2 modelDoc)
        {
            return ((OpenDocumentFactory)SWApplicationManager.Instance.OpenDocumentsStorage).GetDocument(modelDoc);
        }
    }

    /// <summary>The add-in's connection to the PLM.</summary>
    public interface IPLMService
    {
        /// <summary>The folder new and copied documents are saved to.</summary>
        string DefaultWorkingDir { get; }

        /// <summary>Saves a file into the PLM; a virtual document has no file of its own.</summary>
        bool Save(string filePath, SwDmDocumentType docType, bool isVirtual, bool standardPart);
    }
}
