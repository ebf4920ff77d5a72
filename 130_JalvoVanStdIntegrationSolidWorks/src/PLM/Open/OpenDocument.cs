using System;
using System.Collections.Generic;
using System.IO;
using JalvoVan.Std.Integration.Common;
using JalvoVan.Std.Integration.SolidWorks.CAD;
using SolidWorks.Interop.sldworks;

namespace JalvoVan.Std.Integration.SolidWorks.PLM.Open
{
    /// <summary>A document open in SolidWorks, with the CAD data (document tree) read from it.</summary>
    public interface IOpenDocument : IPLMDocument
    {
        event DocumentUpdatedEventHandler DocumentUpdated;
        IDocumentTree CADData { get; }
        void ClearCADData();
        void FireDocumentUpdatedEvent(bool refreshSubTree);
    }

    public interface IOpenDocumentFactory
    {
        IPLMDocument FindDocument(ISWDocument swDocument);
    }

    /// <summary>The add-in's open documents, one for each SolidWorks model.</summary>
    public class OpenDocumentFactory : IOpenDocumentFactory
    {
        internal readonly List<ISWDocument> Documents = new List<ISWDocument>();

        /// <summary>The open document of the same file (or model), null when none is kept.</summary>
        public IPLMDocument FindDocument(ISWDocument swDocument)
        {
            foreach (IPLMDocument doc in Documents)
                if (doc.ModelDoc == swDocument.ModelDoc || string.Equals(doc.FilePath, swDocument.FilePath, StringComparison.OrdinalIgnoreCase))
                    return doc;
            return null;
        }

        public IPLMDocument GetDocument(IModelDoc2 modelDoc)
        {
            OpenDocument doc = new OpenDocument(modelDoc);
            IPLMDocument found = FindDocument(doc);
            if (found != null)
                return found;
            Documents.Add(doc);
            return doc;
        }

        public bool Remove(ISWDocument swDocument)
        {
            IPLMDocument doc = FindDocument(swDocument);
            return doc != null && Documents.Remove(doc);
        }
    }

    public class OpenDocument : IOpenDocument
    {
        private readonly IModelDoc2 modelDoc;
        private IDocumentTree cadData;

        public OpenDocument(IModelDoc2 modelDoc)
        {
            this.modelDoc = modelDoc;
        }

        public event DocumentUpdatedEventHandler DocumentUpdated;

        public IModelDoc2 ModelDoc { get { return modelDoc; } }
        public string FilePath { get { return modelDoc.GetPathName(); } }

        public string FileName
        {
            get { return Path.GetFileName(FilePath); }
            set { modelDoc.SetTitle2(value); }
        }

        /// <summary>The integration behavior of the file type (by extension), empty when unknown.</summary>
        public string Behavior
        {
            get
            {
                IMetaDataCadFileTypes types = SWApplicationManager.Instance.CadFileTypes;
                IMetaDataCadFileType type;
                return types != null && types.TryGetValue(Path.GetExtension(FilePath), out type) ? type.Behavior : string.Empty;
            }
        }

        /// <summary>The document's tree, read from the model on first use after ClearCADData.</summary>
        public IDocumentTree CADData
        {
            get
            {
                if (cadData == null)
                {
                    cadData = new DocumentTree();
                    cadData.AddItem(FilePath, new DocumentNode(FileName, Path.GetDirectoryName(FilePath), string.Empty, Behavior));
                }
                return cadData;
            }
        }

        public void ClearCADData()
        {
            cadData = null;
        }

        public void FireDocumentUpdatedEvent(bool refreshSubTree)
        {
            if (DocumentUpdated != null)
                DocumentUpdated(this, new DocumentUpdatedArgs(refreshSubTree));
        }

        public IEnumerable<IIntegrationDocument> Children { get { return new IIntegrationDocument[0]; } }
        public IIntegrationComponent[] Components { get { return new IIntegrationComponent[0]; } }
        public IIntegrationComponent SelectedComponent { get { return null; } }
        public IList<IMapper> Mappers { get { return new List<IMapper>(); } }
        public bool IsMissing { get { return !File.Exists(FilePath); } }
        public bool IsReadOnly { get { return File.Exists(FilePath) && (File.GetAttributes(FilePath) & FileAttributes.ReadOnly) != 0; } }
        public bool IsDirtyInCAD { get { return false; } }
        public string ModificationDate { get { return File.Exists(FilePath) ? File.GetLastWriteTime(FilePath).ToString("s") : string.Empty; } }

        public void CreateSatelliteFiles()
        {
        }
    }
}
