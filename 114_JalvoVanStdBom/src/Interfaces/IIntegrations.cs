namespace JalvoVan.Std.Bom.Interfaces
{
	/// <summary>
	/// Summary description for IIntegration.
	/// </summary>
	public interface IIntegrations
	{
		/// <summary>
		/// Tells whether the integration id belongs to a CAD integration.
		/// </summary>
		bool IsGivenIntegrationIDIsCADIntegration( int integrationManaged );
	}
}
