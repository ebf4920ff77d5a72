/*
 * Graph node exposing its UID, father link UID, icon, label and child flag.
 */
namespace com.quavanex.PPRNBbase.interfaces
{
	using System;
	using uid;

	public interface PPRGraphNodeIF
	{
		public uid.PortalUID getUID();
		public uid.PortalUID getFatherLinkUID();
		public String getIcon();
		public String getLabel();
		public bool hasChildren();
	}
}
