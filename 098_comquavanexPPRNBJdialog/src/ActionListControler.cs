/*
 * Builds a column of link widgets inside the frame `zone`, one for each action that the session's
 * action manager returns for a set of object ids and a category. The four setObject/setObjects
 * overloads all feed buildActionList. The single-id forms wrap the id in a one-element array, and
 * the forms without a category pass an empty string. buildActionList first destroys whatever the
 * frame already holds, then fetches the actions and adds one link per row. The fetched set stays
 * in setOfActions with its cursor reset to the start.
 */
using System;
namespace com.quavanex.PPRNBJdialog
{
	using CATDialog = com.quavanex.catjdialog.CATDialog;
	using CATFrame = com.quavanex.catjdialog.CATFrame;
	using CATLabel = com.quavanex.catjdialog.CATLabel;
	using CATLink = com.quavanex.catjdialog.CATLink;
	using CATUserDialog = com.quavanex.catjdialog.CATUserDialog;
	using GC = com.quavanex.catjdialog.GC;
	using CATSession = com.quavanex.catjsystem.CATSession;
	using CATTrace = com.quavanex.catjsystem.CATTrace;
	using PortalUID = com.quavanex.PPRNBbase.uid.PortalUID;
	using PPRActionManager = com.quavanex.PPRNBregistry.action.PPRActionManager;
	using ActionRepIF = com.quavanex.PPRNBregistry.action.interfaces.ActionRepIF;
	using PPRWidgetDialogContextIF = com.quavanex.PPRNBregistry.dialog.interfaces.PPRWidgetDialogContextIF;
	using ActionRepSet = com.quavanex.PPRNBregistry.action.defaultkit.ActionRepSet;
	using ActionRow = com.quavanex.PPRNBregistry.action.defaultkit.ActionRow;
	using ClassCastException = java.lang.ClassCastException;
	using CloneNotSupportedException = java.lang.CloneNotSupportedException;
	using NullPointerException = java.lang.NullPointerException;
	using SecurityException = java.lang.SecurityException;
	using StringBuffer = java.lang.StringBuffer;
	using Object = java.lang.Object;
	using Enumeration = java.util.Enumeration;
	public class ActionListControler:CATUserDialog
	{
		/// <summary>
		/// Frame that holds the generated links. It must be non-null before clear or
		/// buildActionList runs, because both use it without a check, and neither constructor shown
		/// here assigns it.
		/// </summary>
		public CATFrame zone;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ActionRepSet setOfActions;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public CATTrace _trace = new CATTrace("PPRNBJdialog");
		public ActionListControler(CATDialog iParent, System.String iName):base(iParent, iName, "PPRActionListWidget")
		{
			setOfActions = null;
			// Replaces the instance initializer's trace with one obtained under this class's name.
			_trace = CATTrace.getTrace("ActionListControler");
			_trace.println("build ActionListControler widget");
		}
		public ActionListControler()
		{
			setOfActions = null;
			_trace = CATTrace.getTrace("ActionListControler");
		}
		public virtual void  setObjects(PortalUID[] uids)
		{
			buildActionList(uids, "");
		}
		public virtual void  setObject(PortalUID uid)
		{
			PortalUID[] newUids = new PortalUID[1];
			newUids[0] = uid;
			buildActionList(newUids, "");
		}
        
		public virtual void  setObjects(PortalUID[] uids, System.String category)
		{
			buildActionList(uids, category);
		}
		public virtual void  setObject(PortalUID uid, System.String category)
		{
			PortalUID[] newUids = new PortalUID[1];
			newUids[0] = uid;
			buildActionList(newUids, category);
		}
        
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  clear()
		{
			// Each child is cast to CATDialog before destruction is requested, so a child of any
			// other type would make the cast throw.
			Enumeration enumeration = zone.getChildren();
			if (enumeration != null)
			{
				while (enumeration.hasMoreElements())
				{
					object obj = enumeration.nextElement();
					((CATDialog) obj).requestDestruction();
				}
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  buildActionList(PortalUID[] uids, System.String category)
		{
			// Clearing first keeps links from an earlier call from piling up, because new links
			// reuse the names lnk0, lnk1 and so on.
			clear();
			CATSession session = getSession();
			if (session != null)
			{
				// The session is expected to hold the action manager under this key; the result is
				// cast without a check.
				PPRActionManager am = (PPRActionManager) session.getProperty("PPR.ActionManager");
				setOfActions = am.getExternalActionsList(session, uids, null, category, 3);
				if (setOfActions != null)
				{
					int n = 0;
					while (setOfActions.next())
					{
						ActionRepIF actionRep = ((ActionRow) setOfActions.getRow()).getRep();
						// The counter n gives each link a distinct name and a distinct constraint
						// value, so the third action becomes "lnk2" and uses n = 2.
						CATLink l = new CATLink(zone, "lnk"+n);
						l.setTitle(actionRep.getAlias());
						l.setEnable(actionRep.isEnabled());
						zone.setConstraints(l, new GC(0, n, 1, 1, 5, 0));
						n++;
					}
					// The while loop consumed the cursor, so it is rewound to leave setOfActions
					// readable from its first row.
					setOfActions.resetPosition();
					zone.setPacked(true);
				}
			}
		}
	}
}
