/*
 * Declares the contract that links SolidWorks to the PLM side: the active document and PLM state,
 * open-document storage, data manager tree views, a job queue, search paths, CAD file types,
 * resources and services. It extends IDisposable, so holders of an implementation must dispose it.
 */
using System;
using JalvoVan.Std.Foundation.Logger.Interfaces;
using JalvoVan.Std.Integration.Common;
using JalvoVan.Std.Integration.Common.Services;
using JalvoVan.Std.Integration.SolidWorks.CAD;
using JalvoVan.Std.Integration.SolidWorks.DMT;
using JalvoVan.Std.Integration.SolidWorks.PLM;
using JalvoVan.Std.Integration.SolidWorks.PLM.Create;
using JalvoVan.Std.Integration.SolidWorks.PLM.Dialogs.AssemblyOperationsDialog;
using JalvoVan.Std.Integration.SolidWorks.PLM.Open;
using JalvoVan.Std.Integration.SolidWorks.Utils;
using JalvoVan.Std.Integration.SolidWorks.Workspace;
using SolidWorks.Interop.sldworks;

namespace JalvoVan.Std.Integration.SolidWorks
{
	public interface ISWApplicationManager : IDisposable
	{
		void		  EnableMenu(bool enabled);
        IPLMDocument  ActiveDocument { get; }
		IPLMState	  ActivePLMState { get; set; }
		ISwIntegrationAddin	Addin {get;}
		IOpenDocumentFactory	OpenDocumentsStorage{get;}
		IDataManagerTreeViewFactory		DmtViewFactory{get;}
		IJobQueue		AppJobQueue{get;}	
	    ISWDocument[]	  RootSWDocuments { get;	}

		string[]		SearchPaths{get;}

	    /// <summary>
	    /// Adding a view takes a raw SolidWorks model document, while removing one takes the
	    /// open-document wrapper.
	    /// </summary>
	    bool AddDMTView(IModelDoc2 modelDoc);
		bool RemoveDMTView(IOpenDocument openDoc);
	    IMetaDataCadFileTypes CadFileTypes { get; }
	    AddInResourceManager AddInResourceManager { get; }
	    IPLMService PlmService { get; }
	    ILFCManager LfcManager { get; }
	    /// <summary>
	    /// Set-only, so callers can switch this but cannot read the current value back through this
	    /// interface.
	    /// </summary>
	    bool EnableEventsOnDocumentActivation { set; }
	}
}
