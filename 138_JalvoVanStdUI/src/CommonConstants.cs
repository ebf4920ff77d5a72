namespace JalvoVan.Std.UI
{
	/// <summary>
	/// Summary description for CommonConstants.
	/// </summary>
	internal sealed class CommonConstants
	{

		/// <summary>
		/// Namespace under which shared control texts are grouped for translation.
		/// </summary>
		internal const string CommonControlsNlsNameSpace   = "jalvovan.std.NLS.Controls";

        /// <summary>
        /// Private Ctor
        /// </summary>
        private CommonConstants()
        {
        }

	}
}
