using System;

namespace JalvoVan.Std.Web.UI.WebControls.Constants
{
	/// <summary>
	/// <br>JalvoVan.Std.Web.UI.WebControls.Constants.Html</br>
	/// <para>Constants of the main Javascripts used on the web controls.</para>
	/// </summary>
	public class Html
	{
		// Form event mapping to hidden fields (GetPostBackEventReference)
		public const string EventArgumentHiddenField = "__EVENTARGUMENT";
		/// <summary>
		/// ASP.NET Web Forms writes the postback target and argument into hidden fields with
		/// exactly these names, so reading Request.Form under any other spelling finds nothing.
		/// </summary>
		public const string EventTargetHiddenField = "__EVENTTARGET";
	}

    /// <summary>
    /// <br>JalvoVan.Std.Web.UI.WebControls.Constants.StyleSheet</br>
    /// <para>Constants of all the web controls CSS classes.</para>
    /// </summary>
    public sealed class StyleSheet
    {
        //*****************
        // Common Tags
        //*****************
		public const string DefaultAlternatingItemCssClass			= "DefaultAlternatingItem";
		/// <summary>
		/// These values are CSS class names written into rendered markup. Changing one needs the
		/// same change in every stylesheet rule that targets it.
		/// </summary>
		public const string DefaultItemCssClass						= "DefaultItem";
		public const string DefaultCssClass							= "Default";
		public const string DefaultBoxesCssClass					= "DefaultBoxes";
		public const string DefaultPagerCssClass					= "DefaultPager";
		public const string DefaultHeaderCssClass					= "DefaultHeader";
		public const string DefaultEditCssClass						= "DefaultEdit";
		public const string DefaultNoItemsToShowCssClass			= "DefaultNoItemsToShow";
		public const string DefaultRelationFolderCssCLass			= "DefaultRelationFolder";
		public const string DefaultTabStripCssCLass					= "DefaultTabStrip";
		public const string DefaultExpandTabStripCssCLass			= "DefaultExpandTabStrip";
		/// <summary>
		/// The stylesheet must define the value, not the member name. This value does not carry the
		/// Default prefix its neighbours use.
		/// </summary>
		public const string DefaultHighlightItemCssClass			= "ViewGridItemHighlight";
    }    

	/// <summary>
	/// <br>JalvoVan.Std.Web.UI.WebControls.Constants.UrlParameter</br>
	/// <para>URL parameter names</para>
	/// </summary>
	public sealed class UrlParameter
	{	
		/// <summary>
		/// Each value keeps its parentheses because it is a placeholder token inside a link
		/// template, not a query-string name. A template must hold the token exactly as written
		/// here, for example "(ObjectId)", for it to be replaced.
		/// </summary>
		public const string ClassId			=	"(ClassId)";
		public const string ObjectId		=	"(ObjectId)";
		public const string TaskName		=	"(TaskName)";
		public const string TaskGUI			=	"(TaskGUI)";
		public const string LinkClassId		=	"(LinkClassId)";
		public const string LinkObjectId	=	"(LinkObjectId)";
		public const string LinkDirection	=	"(LinkDirection)";
		public const string NoteClassId		=	"(NoteClassId)";
		public const string NoteObjectId	=	"(NoteObjectId)";
		public const string NodeClassId		=	"(NodeClassId)";
		public const string NodeObjectId	=	"(NodeObjectId)";
		public const string HistoryClassId	=	"(HistoryClassId)";
		public const string HistoryObjectId =	"(HistoryObjectId)";
		public const string HistoryItemId	=	"(HistoryItemId)";
		public const string DocumentId		=	"(DocumentId)";
		public const string SmartBoxMode	=	"(SmartBoxMode)";
		public const string ResponseName	=	"(ResponseName)";
		public const string ResponseType	=	"(ResponseType)";
		public const string ResponseObjectId=	"(ResponseObjectId)";
		public const string Custom			=	"(Custom)";
		public const string ProcessClassId	=	"(ProcessClassId)";
		public const string ProcessObjectId =	"(ProcessObjectId)";
		public const string Data            =   "(Data)";
	}
    
    /// <summary>
    /// <br>JalvoVan.Std.Web.UI.WebControls.Constants.Global</br>
    /// <para>Global constants</para>
    /// </summary>
    public class Global
    {
        public const string ProgramManagement = "ProgramManagement";
    }

	/// <summary>
	/// <br>JalvoVan.Std.Web.UI.WebControls.Constants.Viewer</br> 
	/// <para>Viewer constants</para>
	/// </summary>
	public sealed class Viewer
	{
		/// <summary>URI of the viewer's configuration set</summary>
		public const string ConfigurationSetUri		= "jalvovan.std.viewers.config";

		/// <summary>key for configuration set option - path of the temporary directory used for viewing files</summary>
		public const string TemporaryViewerPathKey	= "TemporaryViewerPath";

        /// <summary>
        /// Key casing is mixed in this class. Each entry in the viewer configuration set must be
        /// spelled and cased exactly as these values are.
        /// </summary>
        public const string ViewerProtocolKey       = "protocol";

        public const string ViewersKey              = "viewerAdapters";

        public const string ViewerSelectorKey       = "ViewerSelectorType";
	}

	/// <summary>
	/// <br>JalvoVan.Std.Web.UI.WebControls.Constants.Exception</br> 
	/// <para>Exception constants</para>
	/// </summary>
	public class Exception
	{
		/// <summary>
		/// The unique identifier of the exception handler page name.
		/// </summary>
		/// <remarks>
		/// This value will represent the Key in the AppSettings declaration.
		/// It will be used to push the exception handler name into the configuration,
		/// so it can be handled dynamically.
		/// </remarks>
		public const string HandlerPageNameKey = "JalvoVan.Std.Web.ExceptionHandler.PageName";
	}
}
