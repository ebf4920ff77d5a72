using System.Collections.Generic;
using System.Diagnostics;
using JalvoVan.Std.Foundation.Logger;
using JalvoVan.Std.Integration.Common;
using JalvoVan.Std.Integration.Common.Diagnostics;
using JalvoVan.Std.Integration.Framework;
using JalvoVan.Std.Integration.SolidWorks.CAD;
using JalvoVan.Std.Integration.SolidWorks.DMT;
using JalvoVan.Std.Integration.SolidWorks.PLM;
using JalvoVan.Std.Integration.SolidWorks.PLM.Open;
using JalvoVan.Std.Integration.SolidWorks.Services;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swpublished;

// Namespaces the add-in's files name whose types are not part of this fragment.
namespace JalvoVan.Std.Foundation.Logger.Interfaces { }
namespace JalvoVan.Std.Integration.SolidWorks.PLM.Create { }
namespace JalvoVan.Std.Integration.SolidWorks.PLM.Dialogs.AssemblyOperationsDialog { }
namespace JalvoVan.Std.Integration.SolidWorks.Utils { }
namespace JalvoVan.Std.Integration.SolidWorks.Workspace { }
namespace JalvoVan.Std.Integration.SolidWorks.Services.Serialization { }

namespace JalvoVan.Std.Integration.SolidWorks
{
    /// <summary>The SolidWorks add-in of the integration, as SolidWorks loads it.</summary>
    public interface ISwIntegrationAddin : ISwAddin
    {
    }

    /// <summary>Resources (captions, messages) of the add-in.</summary>
    public class AddInResourceManager : System.Resources.ResourceManager
    {
    }

    /// <summary>
    /// The add-in's central coordinator: one instance while the add-in is loaded. The add-in hands
    /// it the SolidWorks application (SWServices.SwApplic) and its services when it connects.
    /// </summary>
    public class SWApplicationManager : ISWApplicationManager
    {
        private static SWApplicationManager instance;
        private readonly OpenDocumentFactory openDocuments = new OpenDocumentFactory();
        private readonly IJobQueue jobQueue = new JobQueue();
        private bool menuEnabled = true;
        private bool eventsOnDocumentActivation = true;

        public static SWApplicationManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new SWApplicationManager();
                return instance;
            }
        }

        public ISwIntegrationAddin Addin { get; set; }
        /// <summary>The PLM service registered with the integration framework.</summary>
        public IPLMService PlmService
        {
            get { return IntegrationFramework.Instance.ServiceProvider.Get<IPLMService>(); }
        }

        public ILFCManager LfcManager { get; set; }
        public IMetaDataCadFileTypes CadFileTypes { get; set; }
        public IDataManagerTreeViewFactory DmtViewFactory { get; set; }
        public AddInResourceManager AddInResourceManager { get; set; }
        public IPLMState ActivePLMState { get; set; }
        public string[] SearchPaths { get; set; }

        /// <summary>Whether the add-in's menu items are enabled (read by their enable callbacks).</summary>
        public bool MenuEnabled
        {
            get { return menuEnabled; }
        }

        public bool EnableEventsOnDocumentActivation
        {
            set { eventsOnDocumentActivation = value; }
        }

        public void EnableMenu(bool enabled)
        {
            menuEnabled = enabled;
        }

        /// <summary>The open document of SolidWorks' active model, null when none is active.</summary>
        public IPLMDocument ActiveDocument
        {
            get
            {
                IModelDoc2 model = SWServices.SwApplic.IActiveDoc2;
                return model == null ? null : openDocuments.GetDocument(model);
            }
        }

        public IOpenDocumentFactory OpenDocumentsStorage
        {
            get { return openDocuments; }
        }

        public IJobQueue AppJobQueue
        {
            get { return jobQueue; }
        }

        public ISWDocument[] RootSWDocuments
        {
            get { return openDocuments.Documents.ToArray(); }
        }

        public bool AddDMTView(IModelDoc2 modelDoc)
        {
            return DmtViewFactory != null && DmtViewFactory.AddView(modelDoc);
        }

        public bool RemoveDMTView(IOpenDocument openDoc)
        {
            return DmtViewFactory != null && DmtViewFactory.RemoveView(openDoc);
        }

        /// <summary>Ends this instance: the next Instance is a new one.</summary>
        public void Dispose()
        {
            if (instance == this)
                instance = null;
        }
    }

    internal static class SystemLogger
    {
        private static readonly Context context = new Context("JalvoVan.Std.Integration.SolidWorks");

        public static void WriteDebug(string message)
        {
            MainLogger.WriteDebug(context, new StackTrace(), message);
        }
    }
}
