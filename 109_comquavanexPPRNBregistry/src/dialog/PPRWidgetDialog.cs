using System;
using System.Runtime.CompilerServices;

using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;

using com.quavanex.PPRNBbase;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.exception;

using com.quavanex.PPRNBregistry.controler;
using com.quavanex.PPRNBregistry.dialog.interfaces;
using com.quavanex.PPRNBregistry.action;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.action.type;
using com.quavanex.PPRNBregistry.action.model;
using com.quavanex.PPRNBregistry.report;

namespace com.quavanex.PPRNBregistry.dialog
{   
  /// <summary>
  /// PPRWidgetDialog - abstract class.
  /// </summary>
  /// @version OCT 98
  public abstract class PPRWidgetDialog : CATUserDialog, CATISessionListener, PPRActivateIF, PPRFocusInterface, PPRWidgetDialogIF, PPRWidgetDialogIF2
  {
    private const String COMPONENT_NAME = "PPRWidgetDialog";
    private static CATIMonitor      _trace = 
		CATDebugEnvironment.getDebugEnvironment().getMonitor("PPRWidgetDialog");
    private bool                    _isOnTop;
    private String                  _widgetid;
    private CATNotification			_closeNotification;

    public abstract String getCtrlName();

    /// <summary>
    /// Constructor.
    /// @param parent the parent dialog.<br>
    ///  </summary>
    public PPRWidgetDialog(CATDialog iParent,String iName,String iFile) : base(iParent,iName,iFile)
    {
      _isOnTop=true;
      _widgetid=null;
      _closeNotification = new CATNotification("Close Me");
      
      // Sets up the action and report managers and hooks the destroy callback before this dialog
      // registers itself as a session listener.
      initPPRWidgetEnvironment(iParent.getSession());
      // Registered only in this constructor; onDestroyWidget and onClose remove the listener
      // again.
      iParent.getSession().addSessionListener(this);
    }

    public PPRWidgetDialog() 
    {
      _isOnTop=true;
      _widgetid=null;
      _closeNotification = new CATNotification("Close Me");
      
      // The parameterless form uses the current session and does not register a session listener.
      initPPRWidgetEnvironment(CATSession.getCurrentSession());
    }

    public virtual CATDialog getContainerWdg() 
    {
      return this;
    }

    private void initPPRWidgetEnvironment(CATSession _session)
    {
      // The server is looked up here only so it can be traced.
      CATServer lServer = CATServerManager.getServer(_session.getEnv(),"CATPPRNavigator");

        if (_trace.isTracing(1)) 
            _trace.traceText(">>PPRWidgetDialog<< initPPRWidgetEnvironment server="+lServer);

      // Starts the per-session managers that getActionsList and fireAction later read back from
      // the session properties.
      PPRActionManager.startPPRActionManager(_session);
      PPRReportManager.startPPRReportManager(_session);
      // The callback is named by the string "onDestroyWidget", so renaming that method breaks
      // destroy handling without a compile error.
      addCallback(getDestroyNotification(), this, "onDestroyWidget", null);   
      CATHookup.getHookup(_session).sendNotification(new CATHookupNotification(this));
    }

    ///<summary>Gets the Title of the PopupMenu to the window</summary>
    ///<returns> The title of the PopupMenu </returns>
    public virtual String getNLSName() 
    	{
            if (_trace.isTracing(1)) 
                _trace.traceText(">>PPRWidgetDialog<< getNLSName=" +
    		      	getNLS("PopupMenuRep.Title",getCtrlName()));

    		return getNLS("PopupMenuRep.Title",getCtrlName());
    	}
    ///<summary>Gets Actions supported by the widget (any context)</summary>
    ///<returns>an array represented the supported actions</returns>
    public virtual ActionDescription[] getSupportedActions() 
    	{
    		return null;
    	}

    ///<summary>Gets Actions supported by the widget (any context)</summary>
    // <param name="uids"> Array of uids </param>
    ///<returns>an array represented the supported actions</returns>
    public virtual ActionDescription[] getSupportedActions(PortalUID[] uids) 
    	{
    		return null;
    	}

 
    ///<summary>
    ///UnImplemented Method
    ///</summary>
    public virtual ActionDescription[] getLocalActions() 
    {
      return null;
    }

    public virtual void activate() 
    {
    }

    /// <summary>
    /// Gets the Widget unique ID.
    /// @return The unique ID of the widget  </summary>
    public virtual String getWidgetID() 
    {
      // The ID is computed on the first call and cached, so later changes to the path do not
      // change it.
      if(_widgetid==null)
        _widgetid = EncodeDecodeString.encode(getPath());
      return _widgetid;
    }

    ///<summary>
    ///accesseur
    ///</summary>
    public virtual ActionList[] getActionsList(String uid) 
    {
		CATSession lSession=getSession();
      	if (lSession != null){
            // The manager is read from the "PPR.ActionManager" session property. A missing session
            // or manager gives null rather than an exception.
            PPRActionManager _actionManager = 
             (PPRActionManager)lSession.getProperty("PPR.ActionManager");
          if (_actionManager != null) {
            return _actionManager.getActionsList(PortalUID.getPortalUID(uid));
          }
      	}
        return null;
    }
	// LD compatibility v4
	public virtual String[] getActionsList(String[] uid) {
		CATSession lSession=getSession();
      	if (lSession != null)
      	{
            PPRActionManager _actionManager = 
              (PPRActionManager)lSession.getProperty("PPR.ActionManager");
	    }
		return null;
	}
  ///<summary>
    ///method
    ///</summary>
    public virtual void fireAction(String actionName, String[] uids) 
    {
		CATSession lSession=getSession();
      	if (lSession !=null) {
            PPRActionManager _actionManager = 
             (PPRActionManager)lSession.getProperty("PPR.ActionManager");
          // A null uids array fires nothing. An empty array still fires the action with zero
          // targets.
          if(_actionManager!=null && uids != null)
          {
            int nbuids=uids.Length;
            PortalUID[] portUids=new PortalUID[nbuids];
            // Each string is converted in order, so portUids[i] matches uids[i].
            for(int i=0;i<nbuids;i++)
              portUids[i]=PortalUID.getPortalUID(uids[i]);
             _actionManager.fireAction(CATDocumentManager.getDocumentManager(this), null, actionName, portUids);
          }
      	}
    }

    public virtual void fireAction(String actionName, String uid) 
    {
		CATSession lSession=getSession();
      	if (lSession != null) {
            PPRActionManager _actionManager = 
             (PPRActionManager)lSession.getProperty("PPR.ActionManager");
          if(_actionManager!=null)
            _actionManager.fireAction(CATDocumentManager.getDocumentManager(this), actionName, PortalUID.getPortalUID(uid));
      	}
    }

    /// <summary>
    /// Callback on the widget removal.
    /// Call the user close method
    /// @param iSource The object that sends the notification
    /// @param iNotification The notification
    /// @param iData The notification data </summary>
    public virtual void onDestroyWidget(CATDialog iSource, CATNotification iNotification, Object iData)
    {
      if (_trace.isTracing(1)) 
          _trace.traceText("PPRWidgetDialog onDestroyWidget event");

    	// The close notification is sent first, while the session is still reachable, so the
    	// hookup also receives it.
    	processCloseNotification(iSource.getSession());
        // The callback and session listener are removed so a second destroy event is not handled
        // twice.
        removeCallback(getDestroyNotification(), this, "onDestroyWidget", null);
        iSource.getSession().removeSessionListener(this);
        // Subclasses get the last word through listenDestroyEvent after all cleanup is done.
        listenDestroyEvent();
    }

    public virtual void listenDestroyEvent() 
    {
    	
    }

    /// <summary>
    /// Permits to catch a dialog close event.
    /// @param iSource The object that sends the notification
    /// @param iNotification The notification
    /// @param iData The notification data </summary>
    public virtual void onClose(CATDialog iSource, CATNotification iNotification, Object iData)
    {
      iSource.getSession().removeSessionListener(this);
      // Unstacks the document manager of the source dialog when it closes.
      CATDocumentManager.getDocumentManager(iSource).unstack();
    }

    /// <summary>
    /// Method used to close a dialog
    /// </summary>   
    public virtual void close(CATSession session)
    {
      if (_trace.isTracing(1)) 
          _trace.traceText(">>PPRWidgetDialog<< close");
      // CATPPRCtrlError from the logout process is swallowed, so the close notification is sent
      // even if logout fails.
      try 
      {
          PPREngineControler._PPRWSEngine.
            executeProcess(session, null, "LogoutSession" ,null);
      }
      catch (CATPPRCtrlError) 
      {
      }
      sendNotification(_closeNotification);
    }

    /// <summary>
    /// Gets the widget CATNotification used to redisplay from the to front
    /// </summary>
    public virtual CATNotification getFocusNotification()
    {
    	return PPRFocusInterface.focusNotification;
    }

    /// <summary>
    /// Redisplays  the widget from the to front dialog's window
    /// </summary>
    public virtual void processFocusNotification()
    {
       // When show() returns false, the focus notification is sent so listeners can bring the
       // widget to the front.
       if (!show())
         sendNotification(PPRFocusInterface.focusNotification);
    }

    /// <summary>
    /// Gets the widget CATNotification used to close the  widget 
    /// </summary>
    public virtual CATNotification getCloseNotification()
    {
    	return _closeNotification;
    }

    /// <summary>
    /// Closes the widget 
    /// </summary>
    public virtual void processCloseNotification()
    {
    	// With no session, the close notification goes only to this dialog's own listeners and not
    	// to the hookup.
    	processCloseNotification(null);
    }

    /// <summary>
    /// Closes the widget 
    /// @param iSession 
    /// </summary>
    public virtual void processCloseNotification(CATSession iSession)
    {
       sendNotification(_closeNotification) ;
       if (iSession != null)
         CATHookup.getHookup(iSession).sendNotification(_closeNotification);
    }

    /// Gets the flag used to know if the widget is the to front one
    /// @returns return true if top level dialog, false in other case 
    public virtual bool isOnTop()
    {
      return _isOnTop;
    }

  /// Sets the current to front flag
  /// @param isOnTop 
    public virtual void setIsOnTop(bool isOnTop)
    {
      _isOnTop=isOnTop;
    }

  /// <summary>
  /// Gets the context of the window's widget.
  /// </summary>
  public virtual PPRWidgetDialogContextIF getWidgetContext() 
     { return new PPRWidgetDialogContext(this); }

}
}
