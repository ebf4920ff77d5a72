namespace JalvoVan.Std.Integration.Common.CommonTypes
{
	/// <summary>
	/// Summary description for OpenDialogResult.
	/// </summary>
	public struct OpenDialogResult
	{
        /// <summary>
        /// Parameters.
        /// </summary>
		public IOpenParameters openParameters;
        /// <summary>
        /// Open System folders.
        /// </summary>
		public bool bSystemFolders;
	}
}
