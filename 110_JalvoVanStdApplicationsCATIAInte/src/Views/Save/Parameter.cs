namespace JalvoVan.Std.Applications.CATIAIntegration.Views.Save
{
	/// <summary>
	/// Url parameter names used by the Save dialog.
	/// </summary>
	public class Parameter
	{
        /// <summary>
        /// 'ap.OID'. Optional operation ID used when the save page is opened directly from the user's desktop.
        /// </summary>
        public const string OperationId = "ap.OID";

        /// <summary>
        /// 'ap.TID'. Optional Ticket ID used when the save page is opened directly from the user's desktop.
        /// </summary>
        public const string TicketId = "ap.TID";

        /// <summary>
        /// Optional Link class id to passed the project manager from the save of other class.
        /// </summary>
        public const string LinkClassId = "LinkCID";

        /// <summary>
        /// Optional Server Linked to Project Class Id url parameter.
        /// </summary>
        public const string LinkedToProjectClassId = "LTPCID";

        /// <summary>
        /// Optional Server Linked to Project Object Id url parameter.
        /// </summary>
        public const string LinkedToProjectObjectId = "LTPOID";

        /// <summary>
        /// Optional Server Linked to Folder Class Id url parameter.
        /// </summary>
        public const string LinkedToFolderClassId = "LTFCID";

        /// <summary>
        /// Optional Server Linked to Folder Object Id url parameter.
        /// </summary>
        public const string LinkedToFolderObjectId = "LTFOID";

        /// <summary>
        /// Optional Server Add to Desktop url parameter.
        /// </summary>
        public const string AddToDesktop = "ATD";

        /// <summary>
        /// Optional File identifier of CAD integration file on the server.
        /// </summary>
        public const string FileId = "ap.FID";

        /// <summary>
        /// Optional name of the current editor (like AutoCAD).
        /// </summary>
        public const string ComponentName = "ap.CN";

        /// <summary>
        /// Components identifier.
        /// </summary>
        internal const string Components = "s.s.a.we.v.o.so";
        
		/// <summary>
		/// PerformSave
		/// </summary>
		public const string PerformSave = "PS";

		/// <summary>
		/// ShowProjectManagerCommand
		/// </summary>
		public const string ShowProjectManagerCommand = "SPMC";

        /// <summary>
		/// EndOperation
		/// </summary>
		public const string EndOperation = "EO";
	}

	#region PerformSave

	/// <summary>
	/// Contains the PerformSave actual values for the PerformSave Url parameter
	/// </summary>
	class PerformSave
	{		
		/// <summary>
		/// True value.
		/// </summary>
		public const string True = "true";

		/// <summary>
		/// False value.
		/// </summary>
		public const string False = "false";

	}

	#endregion

	#region ShowProjectManagerCommand

	/// <summary>
	/// Contains the ShowProjectManagerCommand actual values for the ShowProjectManagerCommand Url parameter
	/// </summary>
	class ShowProjectManagerCommand
	{		
		/// <summary>
		/// True value.
		/// </summary>
		public const string True = "true";

		/// <summary>
		/// False value.
		/// </summary>
		public const string False = "false";
	}
	#endregion
    
    #region SaveAsDialogMode

    /// <summary>
    /// Contains the SaveAsDialogMode actual values.
    /// </summary>
    class SaveAsDialogMode
    {
    	/// <summary>
		/// 'ProjectManager'. The value indicate that this is the Project Manager SaveAs Dialog mode.
    	/// </summary>
    	public const string ProjectManager = "ProjectManager";

    	/// <summary>
    	/// 'Advanced'. The value indicate that this is the Advanced SaveAs Dialog mode.
    	/// </summary>
    	public const string Advanced = "Advanced";

        /// <summary>
		/// 'Silent'. The value indicate that this is the Silent SaveAs Dialog mode.
        /// </summary>
		public const string Silent = "Silent";
    }
	#endregion
}
