namespace com.quavanex.catjsystem
{
	/// <summary>Error codes of the framework (none is read by the parts yet).</summary>
	public class CATErrors
	{
	}

	/// <summary>Error codes of the system layer.</summary>
	public class CATSysErrors : CATErrors
	{
	}
}
