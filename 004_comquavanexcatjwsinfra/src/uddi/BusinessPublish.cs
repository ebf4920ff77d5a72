namespace com.quavanex.catjwsinfra.uddi {

using com.quavanex.uddiitf;

/// <summary>
/// Class representing the BusinessPublish service offered by a UDDI registry.
/// </summary>
public sealed class BusinessPublish
{

	/// <summary>
	/// Constructor.
	/// </summary>
	private BusinessPublish()
	{
	}
}
}
