/*
 * Builds the control for the OpenPublishInIE action when exactly one id is given. A converter for
 * that id's adapter turns the id into a URL; without a converter, the id's own string form is
 * used. Any other action id or id count returns null.
 */
using System;

using com.quavanex.PPRNBbase.convertor;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;

namespace com.quavanex.enovwebpublishservlet.ObjectAction
{
	public partial class ActionControlerWVPublish:com.quavanex.PPRNBregistry.action.interfaces.ActionControlerIF
	{
		public virtual com.quavanex.PPRNBregistry.action.interfaces.ActionCtrlIF getActionControler(com.quavanex.catjwsinfra.SessionToken sessionToken, string ActionID, com.quavanex.PPRNBbase.uid.PortalUID[] uids)
		{
			ActionControlerWVPublish acw = this;
			if("OpenPublishInIE".Equals(ActionID) && uids != null && uids.Length == 1)
			{
				com.quavanex.catjsystem.CATSession session = com.quavanex.catjsystem.CATSession.getCurrentSession() ;
				com.quavanex.PPRNBbase.convertor.ConvertorIF c_convertor =acw.getConvertor(uids[0].getAdapter(),3);
				if(c_convertor!=null)
				{
					// Only the first converted string is used, so convertTo must return at least
					// one element.
					string[] temp=c_convertor.convertTo(session,uids);
					System.Console.Out.WriteLine("c_convertor urls[0]="+temp[0]);
					return acw.getAction(session,temp[0]);
				}
				else
					return acw.getAction(session,uids[0].ToString());
			}
			return null ;
		}
		private com.quavanex.PPRNBregistry.action.defaultkit.ActionCtrl getAction(com.quavanex.catjsystem.CATSession iSession, string iURL)
		{
			com.quavanex.PPRNBregistry.action.defaultkit.ActionCtrl c_action = null ;
			System.Console.Out.WriteLine("URL="+iURL);
			// A new control is built around the given URL on every call.
			c_action = new com.quavanex.PPRNBregistry.action.defaultkit.ActionCtrl(iURL, 5, 1, "JDialog", null);
			return c_action;
		}
		public ActionControlerWVPublish()
		{
		}
	}
}
