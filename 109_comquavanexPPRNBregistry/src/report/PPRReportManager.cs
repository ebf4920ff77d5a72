/*
 * Keeps one list per session of open widget dialogs that can report, meaning objects that are both
 * PPRWidgetDialog and ReportInterface. startPPRReportManager creates the manager once and stores
 * it under the session property "PPR.ReportManager", and the constructor subscribes it to the
 * hookup's widget-registration notification. Each widget that is accepted gets a close callback
 * that removes it from the list again. close detaches both kinds of callback and empties the list.
 */
using System;

namespace com.quavanex.PPRNBregistry.report
{
    using com.quavanex.catjdialog;
    using com.quavanex.catjsystem;
    using com.quavanex.PPRNBbase.interfaces;
    using com.quavanex.PPRNBregistry.action;
    using com.quavanex.PPRNBregistry.dialog;

#region '====================== PUBLIC JAVA CODE START HERE ! ====================='    
	
	public class PPRReportManager : CATISessionListener
	{
		/// <summary> <b>Role:</b> Hook for trace
		/// </summary>
		public static CATTrace _trace = new com.quavanex.catjsystem.CATTrace("PPRNBregistry");
		
		/// <summary> Registers the manager on the session hookup to receive widget registrations.
		/// </summary>
		public PPRReportManager(CATSession _session) : base()
		{
			// i_widget stays null until the first widget is accepted, so before then
			// getReportableWidgets returns null rather than an empty enumeration.
			i_widget = null;
			_trace.println("PPRReportManager add callback on hookup");
			CATHookup hookup = CATHookup.getHookup(_session);
			// The callback is named by the string "registerWidget", which matches the
			// three-argument registerWidget below; close passes the same string to removeCallback.
			hookup.addCallback(PPRActionManager._WRegisterNotification, this, "registerWidget", null);
		}
		
		public virtual void  close(CATSession session)
		{
			CATHookup hookup = CATHookup.getHookup(session);
			hookup.removeCallback(PPRActionManager._WRegisterNotification, this, "registerWidget", null);
			
			// Removing a widget's close callback does not change the vector, so walking its
			// enumeration is not disturbed; the vector is emptied only after the loop.
			java.util.Enumeration wit = (i_widget != null) ? i_widget.elements() : null;
			if (wit != null)
			{
				while (wit.hasMoreElements())
				{
					CATDialog dialog = (CATDialog) wit.nextElement();
					
					if (dialog is PPRWidgetDialog)
						dialog.removeCallback(((PPRWidgetDialog) dialog).getCloseNotification(), this, "unregisterWidget", null);
				}
				i_widget.removeAllElements();
			}
		}
		
		public static void  startPPRReportManager(CATSession _session)
		{
			_trace.println("PPRReportManager startPPRReportManager in session");
			
			// The property lookup means a second call finds the stored manager, so only one hookup
			// callback is added per session.
			PPRReportManager reportManager = (PPRReportManager) _session.getProperty("PPR.ReportManager");
			if (reportManager == null)
			{
				reportManager = new PPRReportManager(_session);
				_session.setProperty("PPR.ReportManager", reportManager);
			}
		}
		
		public static PPRReportManager getReportManager(CATSession _session)
		{
			// Starting first ensures that the property read below finds this session's manager.
			startPPRReportManager(_session);
			
			return (PPRReportManager) _session.getProperty("PPR.ReportManager");
		}
		
		// getReportableWidgets
		
		public virtual java.util.Enumeration  getReportableWidgets()
		{
			if (i_widget != null)
				return i_widget.elements();
			return null;
		}
		
		public virtual void  unregisterWidget(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			_trace.println(">>>>PPRReportManager unregisterWidget notification (" + iDialog + ")");
			
			if (iDialog is PPRWidgetDialog)
			{
				// The close callback is detached before the widget is dropped from the list.
				iDialog.removeCallback(((PPRWidgetDialog) iDialog).getCloseNotification(), this, "unregisterWidget", null);
				unregisterWidget((PPRWidgetDialog) iDialog);
			}
		}
		
		// unregisterWidget
		public virtual void  unregisterWidget(PPRWidgetDialog widget)
		{
			_trace.println(">>>>PPRReportManager unregisterWidget (" + widget + ")");
			
			// Vector.removeElement drops only the first matching entry.
			i_widget.removeElement(widget);
		}
		// End unregisterWidget
		
		// registerWidget
		public virtual void  registerWidget(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			_trace.println("registerWidget notification=" + ((CATHookupNotification) iNotification).getObject() + " iNotification=" + iNotification);
			// Hookup notifications whose object is not both a PPRWidgetDialog and a
			// ReportInterface are ignored.
			if (((CATHookupNotification) iNotification).getObject() != null && ((CATHookupNotification) iNotification).getObject() is PPRWidgetDialog && ((CATHookupNotification) iNotification).getObject() is ReportInterface)
			{
				PPRWidgetDialog widget = (PPRWidgetDialog) ((CATHookupNotification) iNotification).getObject();            
				// Subscribing to the widget's close notification lets unregisterWidget drop the
				// widget from the list when it closes.
				widget.addCallback(widget.getCloseNotification(),this,"unregisterWidget",null);
				
				if (i_widget == null)
					i_widget = new java.util.Vector();
				
				_trace.println("registerWidget widget=" + widget);
				
				// addElement does not check for duplicates, so a widget announced twice is held
				// twice in the list.
				i_widget.addElement(widget);
			}
		}
		
		// clone
		/// <inheritDoc/>
		/// <returns> the clone of the object.
		/// </returns>
		public new virtual Object MemberwiseClone()                
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			// The returned copy is shallow and shares the original's i_widget vector.
			return base.MemberwiseClone();
		}
		
		// toString
		/// <summary>default toString.</summary>
		/// <returns> : the current String <code>Object</code>.
		/// </returns>
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		/// <summary>
		/// Holds the registered widgets in registration order.
		/// </summary>
		private java.util.Vector i_widget;
	}

#endregion '====================== PUBLIC JAVA CODE END HERE ! ====================='    
}
