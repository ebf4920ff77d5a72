/*
 * Offers a single open action, labelled from the session's message catalog, when the first id
 * comes from one of the five listed adapters and has type wvp. The action id OpenPublishInIE is
 * the one ActionControlerWVPublish matches.
 */
using System;

using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.catjsystem;
namespace com.quavanex.enovwebpublishservlet.ObjectAction
{
	public class ActionAdapterWVPublish:com.quavanex.PPRNBregistry.action.interfaces.ActionAdapterSessionIF
	{
		public ActionAdapterWVPublish()
		{
		}
		public virtual ActionRepIF[] getActionsOn(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.uid.PortalUID[] iUids)
		{
			
			java.util.Vector actions_set = new java.util.Vector();
			// Only the first id decides, and a null or empty array yields an empty result.
			if(iUids!=null&&iUids.Length>0)
			{
				com.quavanex.PPRNBbase.uid.PortalUID c_uid = iUids[0];
				string adapter = c_uid.getAdapter() ;
				if("RemoteFile".Equals(adapter)||
					"DeclarativeFile".Equals(adapter)||"Workspace".Equals(adapter)||
					"Classic VPM1".Equals(adapter)||"ENOVIA".Equals(adapter)
					)
				{
					if("wvp".Equals(c_uid.getType()))
					{
						com.quavanex.PPRNBregistry.action.defaultkit.ActionRep c_actionRep = 
							new com.quavanex.PPRNBregistry.action.defaultkit.ActionRep("OpenPublishInIE",iSession.getMessageCatalog().get("OpenPublish", "open.Alias"), "","$/I_CMD_PNROpen.gif", true);
						actions_set.addElement(c_actionRep);
					}
				}
			}
			// An empty array, not null, is returned when nothing matches.
			ActionRepIF[] actions = new ActionRepIF[actions_set.size()];
			actions_set.copyInto(actions);
			return actions;
		}
	}
}
