/*
 * Builds the set of custom-action adapters from the action server's configuration and asks them
 * which actions they offer on given objects. registerConfiguredAdapters runs once per manager,
 * because it returns early as soon as adapterslist exists. getController and getActionsOn both
 * call it first. Registered keys may carry a category after a '*', and getActionsOn uses it to
 * filter and group the actions.
 */
using System;
using java.util;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.dialog.interfaces;

namespace com.quavanex.PPRNBregistry.action
{
	public partial class PPRRegistryManager
	{
		/// <summary>The server holding the custom-action settings (resources/servers/PPRRegistryActionServer.XMLServer).</summary>
		public const string REGISTRY_SERVER = "PPRRegistryActionServer";

		/// <summary>
		/// The adapters of the custom-action settings (Name, Impl, Ctrl, Category) available in the
		/// current portal, registered once.
		/// </summary>
		private void registerConfiguredAdapters(CATSession iSession)
		{
			if (adapterslist != null || iSession == null)
				return;
			RegistryActionServer server = (RegistryActionServer)CATServerManager.getServer(iSession.getEnv(), REGISTRY_SERVER);
			PPRRegistryManagerConfiguration conf = server.getRegistryManagerConfiguration();
			string portal = PPRPortalServices.getCurrentPortal(iSession);
			for (int i = 0; i < conf.size(); i++)
			{
				// Entries without a name are skipped. The portal filter applies only when a
				// current portal is known; with a null portal every named entry is kept.
				if (conf.getNameValue(i) == null || (portal != null && !conf.isAvailableInPortal(portal, i)))
					continue;
				// One implementation instance is created per entry and shared by all of that
				// entry's categories.
				object impl = conf.getImplValue(i) == null ? null : CATServletManager.newInstance(conf.getImplValue(i));
				string[] categories = conf.getCategoryValue(i);
				if (categories == null)
					registerAdapterO(conf.getNameValue(i), impl, null, conf.getControlerValue(i));
				else
					foreach (string c in categories)
						registerAdapterO(conf.getNameValue(i), impl, c, conf.getControlerValue(i));
			}
			// An empty table still stops the early-return check from reading the configuration
			// again when no entry was registered.
			if (adapterslist == null)
				adapterslist = new Hashtable();
		}

		/// <summary>The controller of an action adapter, made from the class it registered.</summary>
		private object getController(CATSession iSession, string iActionAdapter)
		{
			registerConfiguredAdapters(iSession);
			// Yields null when the adapter registered no controller class.
			string className = adaptersCtrls == null ? null : (string)adaptersCtrls.get(iActionAdapter);
			return className == null ? null : CATServletManager.newInstance(className);
		}

		/// <summary>
		/// The custom actions the registered adapters offer on the objects (only those of the
		/// category when one is given); none in a read-only session unless isRegisterActionAvailable.
		/// </summary>
		public virtual ActionRepSet getActionsOn(CATSession iSession, SessionToken iToken, PortalUID[] iUids, PPRWidgetDialogContextIF iWidgetContext, string iCategory, int iForCtxMenu)
		{
			ActionRepSet set = new ActionRepSet();
			registerConfiguredAdapters(iSession);
			if (!isRegisterActionAvailable(iSession))
				return set;
			for (Enumeration e = adapterslist.keys(); e.hasMoreElements(); )
			{
				string key = (string)e.nextElement();
				int star = key.IndexOf('*');
				// With iCategory "Tools", a key "Doc*Tools" passes, while "Doc" (no star) and
				// "Doc*Edit" are skipped.
				if (iCategory != null && (star < 0 || !key.Substring(star + 1).Equals(iCategory)))
					continue;
				// "Doc*Tools" becomes "Doc", so actions from every category of an adapter are
				// grouped under one name.
				string name = star < 0 ? key : key.Substring(0, star);
				object adapter = adapterslist.get(key);
				ActionRepIF[] reps = null;
				// An adapter implementing neither interface leaves reps null and adds nothing.
				if (adapter is ActionAdapterSessionIF)
					reps = ((ActionAdapterSessionIF)adapter).getActionsOn(iSession, iUids);
				else if (adapter is PPRContextualActionAdapterIF)
				{
					ActionContext context = new ActionContext(PPRPortalServices.getCurrentPortal(iSession), isWPMode(iSession));
					context.setSession(iSession);
					context.setDialogContext(iWidgetContext);
					reps = ((PPRContextualActionAdapterIF)adapter).getActionsOn(context, iUids);
				}
				for (int i = 0; reps != null && i < reps.Length; i++)
					set.add(name, reps[i]);
			}
			return set;
		}
	}
}
