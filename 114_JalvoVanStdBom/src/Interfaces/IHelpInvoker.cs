namespace JalvoVan.Std.Bom.Interfaces
{
	/// <summary>
	/// Summary description for IHelpInvoker.
	/// </summary>
	public interface IHelpInvoker
	{
		/// <summary>
		/// The help context id is defined by the host.
		/// </summary>
		void InvokeHelp( int helpContext );
	}
}
