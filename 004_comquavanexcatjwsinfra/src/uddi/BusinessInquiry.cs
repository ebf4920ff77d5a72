namespace com.quavanex.catjwsinfra.uddi {

using com.quavanex.uddiitf;

/// <summary>
/// Class representing the BusinessInquiry service offered by a UDDI registry.
/// </summary>
public sealed class BusinessInquiry
{
	
	/// <summary>
	/// Constructor.
	/// </summary>
	private BusinessInquiry() : base()
	{
	}
}
}
