using System;
using System.Runtime.CompilerServices;

using java.util;

using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;

using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjdialog;
using com.quavanex.catjwsinfra;

using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.dialog.interfaces;

namespace com.quavanex.PPRNBregistry.action
{
	/// <summary>
	/// This class will be used to register all the available context menu.
	/// </summary>
	public partial class PPRRegistryManager
	{
		/// <summary>
		/// Session type value that marks a read-only session. isWPMode and the
		/// ActionControllerContextIF branch both compare against it, so both treat the same
		/// sessions as read-only.
		/// </summary>
		private const int READ_ONLY_SESSION = 2;

		public static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBregistry");

		private static PPRRegistryManager inst;

		private Hashtable adapterslist;
		private Hashtable adaptersCtrls;
		
		/// <summary>
		/// Main entry point
		/// </summary>
		/// <param name="args">The program takes no arguments.</param>
		public static void main(string[] args)
		{
			// Only creates the shared instance; nothing is registered here.
			getPPRRegistryManager();
		} //-------------------------- end of main --------------------------
		
		// constructors
		
		public PPRRegistryManager() 
		{
			// Both tables stay null until the first registration, so lookups return false and
			// unregisters do nothing before then.
			adapterslist = null;
			adaptersCtrls = null;
		}
		
		/**
		 * Singleton Unique instance of PPRRegistryManager
		 *
		 * @return PPRRegistryManager
		 */
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static PPRRegistryManager getPPRRegistryManager() 
		{
			// Synchronized so that concurrent first callers all get the same instance.
			if (PPRRegistryManager.inst == null)
			{
				PPRRegistryManager.inst = new PPRRegistryManager();
			}
			return inst;
		}
			
		// Deprecated methods
		
		[Obsolete]
		public virtual void  registerAdapter(System.String iAdpaterName, ActionAdapterSessionIF iActionAdapter, System.String iCategory, System.String iControllerClassPackage)
		{
			registerAdapterO(iAdpaterName, iActionAdapter, iCategory, iControllerClassPackage);
		}
		
		[Obsolete]
		public virtual void  registerAdapter(System.String iAdpaterName, com.quavanex.PPRNBregistry.action.interfaces.PPRContextualActionAdapterIF iActionAdapter, System.String category, System.String iControllerClassPackage)
		{
			registerAdapterO(iAdpaterName, iActionAdapter, category, iControllerClassPackage);
		}
		
		[Obsolete]
		public virtual bool isAdapterRegistered(System.String iAdpaterName, System.String iCategory)
		{
			if (adapterslist == null) 
				return false;
			// Builds the key the same way registerAdapterO does: "name*category" when a category
			// is given, else the bare name.
			if (iCategory != null)
				return (!(adapterslist.get(iAdpaterName + "*" + iCategory) == null));
			else
				return (!(adapterslist.get(iAdpaterName) == null));
		}
		
		/**
		 * Register an action adapter in the registry.
		 *
		 * @param name, the name of the adapter to register
		 * @param adapter, the action adapter
		 * @param category, the category of the adapter
		 * @param controllerclass, the controller class of the adapter
		 */
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void  registerAdapterO(System.String name, System.Object adapter, System.String category, System.String controllerclass)
		{
            if (PPRRegistryManager._trace.isTracing(1))
			{
                PPRRegistryManager._trace.traceText("PPRRegistryManager: registering ActionAdapter " + name + " " + category + " " + controllerclass);
			}
			
			// Tables are created lazily here, while the instance lock is held.
			if (this.adapterslist == null)
			{
				this.adapterslist = new Hashtable();
			}
			if (this.adaptersCtrls == null)
			{
				this.adaptersCtrls = new Hashtable();
			}
			
			// Key example: name "Open" and category "Doc" give "Open*Doc". Registering the same
			// key again replaces the earlier adapter. A null controller leaves any earlier
			// controller entry for that key in place.
			if (category != null)
			{
				this.adapterslist.put(name + "*" + category, adapter);
				if (controllerclass != null)
					this.adaptersCtrls.put(name + "*" + category, controllerclass);
				
			}
			else
			{
				this.adapterslist.put(name, adapter);
				if (controllerclass != null)
					this.adaptersCtrls.put(name, controllerclass);
			}
		}

		/**
		 * Unregister an action adapter in the registry.
		 *
		 * @param adapter, the action adapter
		 */
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  unregisterAdapter(ActionAdapterSessionIF adapter)
		{
			unregisterAdapterO(adapter);
		}
		
		/**
		 * Unregister an action adapter in the registry.
		 *
		 * @param adapter, the action adapter
		 */
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  unregisterAdapter(PPRContextualActionAdapterIF adapter)
		{
			unregisterAdapterO(adapter);
		}
		
		/**
		 * Unregister hook based on the ActionController adapter class.
		 * @param adapter
		 */
		private void  unregisterAdapterO(System.Object adapter)
		{
			if (adapterslist == null)
				return ;
			
			//iterrate trough the hashtable until find
			//a value that is the same as the input param
			Enumeration keys = adapterslist.keys();
			// Compares by reference, so every key mapped to this exact instance is removed,
			// including the same adapter under several categories.
			while (keys.hasMoreElements())
			{
				System.String keyvalue = (System.String) keys.nextElement();
				//compare values
				if (adapterslist.get(keyvalue) == adapter)
				 adapterslist.remove(keyvalue);
			}
		}
		
		
		/**
		 * Unregister an action adapter in the registry.
		 *
		 * @param iActionAdapter, the name of the adpater to unregister
		 */
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  unregisterAdapter(System.String iActionAdapter)
		{
			if (this.adapterslist == null)
			{
				return ;
			}
			if (PPRRegistryManager._trace.isTracing(1))
			{
                PPRRegistryManager._trace.traceText("PPRRegistryManager: unregistering ActionAdapter " + iActionAdapter);
			}

			// Removes only the exact key, so an adapter registered with a category must be named
			// here as "name*category".
			this.adapterslist.remove(iActionAdapter);
		}
		
		/**
		 * retreive all action Controller from the registry.
		 *
		 * @param iActionAdapter the name of the adapter saved in the registry
		 * @param iSession, the session
		 * @param sessionToken, the session token
		 * @param iWidgetContext, the widget dialog context
		 * @param ActionID, the action identifier
		 * @param uids, the objects the action applies to
		 * @return an array containing corresponding ActionController
		 */
		public virtual com.quavanex.PPRNBregistry.action.interfaces.ActionCtrlIF [] getActionController(System.String iActionAdapter, 
																				  CATSession iSession,
																				  SessionToken sessionToken,
																				  PPRWidgetDialogContextIF iWidgetContext, 
																				  System.String ActionID, 
                                                                                  PortalUID[] uids)
		{
			{
				// Three controller kinds are handled. No controller, an unknown kind, or a null
				// result from the controller all return null rather than an empty array. A found
				// action is returned as a single-element array.
				System.Object ctrl = getController(iSession, iActionAdapter);
				if (ctrl != null)
				{
					if (ctrl is ActionControllerSessionIF)
					{
						System.String iWidgetID = null;
						if (iWidgetContext != null)
							iWidgetID = iWidgetContext.getWidgetID();
						
						ActionCtrlIF actioncontrol = ((ActionControllerSessionIF) ctrl).getActionController(iSession,
														iWidgetID, 
														ActionID, 
														uids);
						if (actioncontrol != null)
						{
							ActionCtrlIF[] ret_value = new ActionCtrlIF[1];
							ret_value[0] = actioncontrol;
							
							return ret_value;
						}
						
						return null;
					}
					
					if (ctrl is PPRContextualActionControllerIF)
					{
						return ((PPRContextualActionControllerIF) ctrl).getActionController(iSession,
																						    iWidgetContext,
																						    ActionID,
																						    uids);
					}
					
					if (ctrl is ActionControllerContextIF)
					{
						com.quavanex.catjdialog.CATSessionManager csm = com.quavanex.catjdialog.CATSessionManager.getSessionManager(iSession);
						// The read-only flag uses the same session-type test as isWPMode.
						bool readonly1 = (csm.getSessionType() == READ_ONLY_SESSION);
						ActionContext aActionContext = new ActionContext(PPRPortalServices.getCurrentPortal(iSession), readonly1);
						aActionContext.setDialogContext(iWidgetContext);
						aActionContext.setSession(iSession);
						ActionCtrlIF actioncontrol = ((ActionControllerContextIF) ctrl).getActionController(aActionContext, ActionID, uids);
						if (actioncontrol != null)
						{
							ActionCtrlIF[] ret_value = new ActionCtrlIF[1];
							ret_value[0] = actioncontrol;
							
							return ret_value;
						}
						
						return null;
					}
				}
				
				return null;
			}
		}
		
		/**
		 *
		 * Determine if registered actions are available in the session.
		 * In WP mode they are only available when enabled and shown in a navigation or root document.
		 *
		 * @param iSession, the session
		 */
		public virtual bool isRegisterActionAvailable(CATSession iSession)
		{
			if (isWPMode(iSession))
			{
				// A missing property counts as "true". The comparison is case-sensitive, so only
				// "true" keeps actions possible in WP mode.
				System.String str = java.lang.System.getProperty("EnableO2AInWP", "true");
				if (System.String.Compare(str, "true") == 0)
				{
					// Actions are offered only when the menu container is set and its document
					// path starts with "/LCANavClient" or "/Root"; every other case returns false.
					object obj = iSession.getVolatileProperty("ActionMenuModel.Container");
					if (obj != null)
					{
						System.String path = CATDocumentManager.getDocumentManager((CATDialog) obj).getPath();
						if (path.StartsWith("/LCANavClient") || path.StartsWith("/Root"))
						{
							return true;
						}
					}
					return false;
				}
				else
					return false;
			}
			
			return true;
		}
		
		/**
		 *
		 * return true if the current session is WP mode
		 *
		 * @param iSession, the session
		 */
		public virtual bool isWPMode(CATSession iSession)
		{
			// WP mode means exactly the read-only session type (value 2).
			com.quavanex.catjdialog.CATSessionManager csm = com.quavanex.catjdialog.CATSessionManager.getSessionManager(iSession);
			return (csm.getSessionType() == READ_ONLY_SESSION);
		}
	}
	
}
