namespace com.quavanex.PPRNBregistry.action.interfaces
{
	using com.quavanex.PPRNBbase.uid;

	/// <summary>An action controller reached with the web-service session token: the controller of an action on objects.</summary>
	public interface ActionControlerIF
	{
		ActionCtrlIF getActionControler(com.quavanex.catjwsinfra.SessionToken iToken, string iActionID, PortalUID[] iUids);
	}
}
