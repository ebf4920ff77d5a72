namespace com.quavanex.PPRNBbase.interfaces
{
	using System;
	using uid;

	/// <summary>
	/// Model picked by IPPObject model in order to retrieved the object's name
	/// </summary>
	public interface PPRObjectNameModelIF
	{
		/// <summary>
		/// Both lookups are keyed by the same PortalUID and session.
		/// </summary>
		public String getObjectName(com.quavanex.catjsystem.CATSession iSession,
		                            PortalUID iPortalUID);

		public String getTypeName(com.quavanex.catjsystem.CATSession iSession,
		                            PortalUID iPortalUID);
	}
}
