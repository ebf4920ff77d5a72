/*
 * Checks that a set of registry adapters is started, optionally starting a stopped one, and
 * reports the outcome through named OK and KO callback methods. Each public entry point stores the
 * method names, the dialog and the callback target in instance fields, builds a list of distinct
 * adapter IDs, then runs the private checkAdapters. That check removes IDs from the front of the
 * list until it meets one that is not started; when init is allowed it starts that adapter
 * asynchronously, and onAfterInitAdapter later resumes the check on the IDs still left. Because
 * this state lives in fields across asynchronous steps, a new call overwrites the state of a check
 * still in progress.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.PPRNBregistry.adapter
{
	
	using CATTrace						= com.quavanex.catjsystem.CATTrace;
	using CATSession					= com.quavanex.catjsystem.CATSession;
	using PortalUID						= com.quavanex.PPRNBbase.uid.PortalUID;
	using WSRegisterManager				= com.quavanex.PPRNBregistry.services.register.WSRegisterManager;
	using CATNotification				= com.quavanex.catjdialog.CATNotification;
	using CATPPRCtrlError				= com.quavanex.PPRNBbase.exception.CATPPRCtrlError;
	using CATDialog						= com.quavanex.catjdialog.CATDialog;
	
	
	public partial class AdapterServices
	{
		/// <summary>
		/// Shared trace channel; onAfterInitAdapter logs each init result and failure to it.
		/// </summary>
		[JavaFlags(8)]
		public static CATTrace _trace = new com.quavanex.catjsystem.CATTrace("PPRNBregistry");
		/// <summary>
		/// Pending adapter IDs without duplicates; checkAdapters removes them from the front, so
		/// after an asynchronous init the remaining entries are the work still to do.
		/// </summary>
		[JavaFlags(0)]
		public java.util.Vector adaptersID;
		[JavaFlags(0)]
		public System.String methodOK;
		[JavaFlags(0)]
		public System.String methodKO;
		[JavaFlags(0)]
		public CATDialog parent;
		[JavaFlags(0)]
		public System.Object callback;
		[JavaFlags(0)]
		public PortalUID[] _uids;
		[JavaFlags(0)]
		public System.String[] _adapters;
		/// <summary>
		/// Set to true by the entry points that take adapter names and to false by those that take
		/// PortalUIDs.
		/// </summary>
		[JavaFlags(0)]
		public bool CheckFromAdapters;
		
		// Constructeurs
		public AdapterServices()
		{
			this.adaptersID = null;
			this.methodOK = null;
			this.methodKO = null;
			this.parent = null;
			this.callback = null;
			this._uids = null;
			this._adapters = null;
			this.CheckFromAdapters = false;
		}
		
		/// <summary>
		/// The dialog also serves as callback target. Duplicate adapters collapse: uids whose
		/// adapters are A, A, B give the list [A, B]. An empty uids array leaves the list empty,
		/// the check answers true and the OK method is called at once.
		/// </summary>
		public virtual void  checkAndInitAdapters(CATDialog iParent, PortalUID[] uids, System.String methodCalledOK, System.String methodCalledKO)
		{
			AdapterServices _this = this;
			
			this.CheckFromAdapters = false;
			
			this.methodOK = methodCalledOK;
			this.methodKO = methodCalledKO;
			this.parent = iParent;
			this.callback = iParent;
			
			this._uids = uids;
			// The capacity comes from uids.Length, so a null array throws here before any
			// callback.
			this.adaptersID = new java.util.Vector(uids.Length);
			
			for (int i = 0; i < uids.Length; i++)
			{
				System.String id = uids[i].getAdapter();
				if (!adaptersID.contains(id))
					adaptersID.addElement(id);
			}
			try 
			{
				// A false answer without an exception calls neither method here, for example when
				// no register manager exists or when initAdapter returns false.
				if (_this.checkAdapters(true))
					_this.callOKMethod();
			}
			catch (CATPPRCtrlError exc)
			{
				exc.printStackTrace();
				_this.callKOMethod(exc);
			}
		}
		
		/// <summary>
		/// Same flow as the overload above, but the OK and KO methods are looked up on iCallback
		/// rather than on the dialog.
		/// </summary>
		public virtual void  checkAndInitAdapters(CATDialog iParent, PortalUID[] uids, System.Object iCallback, System.String methodCalledOK, System.String methodCalledKO)
		{
			AdapterServices _this = this;
			
			this.CheckFromAdapters = false;
			
			this.methodOK = methodCalledOK;
			this.methodKO = methodCalledKO;
			this.parent = iParent;
			this.callback = iCallback;
			
			this._uids = uids;
			this.adaptersID = new java.util.Vector(uids.Length);
			
			for (int i = 0; i < uids.Length; i++)
			{
				System.String id = uids[i].getAdapter();
				if (!adaptersID.contains(id))
					adaptersID.addElement(id);
			}
			try 
			{
				if (_this.checkAdapters(true))
					_this.callOKMethod();
			}
			catch (CATPPRCtrlError exc)
			{
				exc.printStackTrace();
				_this.callKOMethod(exc);
			}
		}
		
		/// <summary>
		/// Name-based variant that also returns the synchronous answer, so the caller learns at
		/// once whether every adapter was already started or initAdapter returned true.
		/// </summary>
		public virtual bool checkAndInitAdapters(CATDialog iParent, System.String[] adapters, System.String methodCalledOK, System.String methodCalledKO)
		{
			AdapterServices _this = this;
			bool answer = false;
			
			this.CheckFromAdapters = true;
			
			this.methodOK = methodCalledOK;
			this.methodKO = methodCalledKO;
			this.parent = iParent;
			this.callback = iParent;
			
			this._adapters = adapters;
			this.adaptersID = new java.util.Vector(_adapters.Length);
			
			for (int i = 0; i < _adapters.Length; i++)
				if (!adaptersID.contains(_adapters[i]))
					adaptersID.addElement(_adapters[i]);
			
			try 
			{
				answer = _this.checkAdapters(true);
				if (answer)
					_this.callOKMethod();
			}
			catch (CATPPRCtrlError exc)
			{
				exc.printStackTrace();
				_this.callKOMethod(exc);
			}
			
			return answer;
		}
		
		public virtual bool checkAndInitAdapters(CATDialog iParent, System.String[] adapters, System.Object iCallback, System.String methodCalledOK, System.String methodCalledKO)
		{
			AdapterServices _this = this;
			bool answer = false;
			
			this.CheckFromAdapters = true;
			
			this.methodOK = methodCalledOK;
			this.methodKO = methodCalledKO;
			this.parent = iParent;
			this.callback = iCallback;
			
			this._adapters = adapters;
			this.adaptersID = new java.util.Vector(_adapters.Length);
			
			for (int i = 0; i < _adapters.Length; i++)
				if (!adaptersID.contains(_adapters[i]))
					adaptersID.addElement(_adapters[i]);
			
			try 
			{
				answer = _this.checkAdapters(true);
				if (answer)
					_this.callOKMethod();
			}
			catch (CATPPRCtrlError exc)
			{
				exc.printStackTrace();
				_this.callKOMethod(exc);
			}
			
			return answer;
		}
		
		/// <summary>
		/// Check-only variant: it passes false, so a stopped adapter makes the answer false instead
		/// of being initialized, and the stored method names are cleared first.
		/// </summary>
		public virtual bool checkAdapters(CATDialog iParent, System.String[] adapters)
		{
			AdapterServices _this = this;
			bool answer = false;
			
			this.CheckFromAdapters = true;
			
			this.methodOK = null;
			this.methodKO = null;
			this.parent = iParent;
			this.callback = iParent;
			
			this._adapters = adapters;
			this.adaptersID = new java.util.Vector(_adapters.Length);
			
			for (int i = 0; i < _adapters.Length; i++)
				if (!adaptersID.contains(_adapters[i]))
					adaptersID.addElement(_adapters[i]);
			
			try 
			{
				answer = _this.checkAdapters(false);
				if (answer)
					_this.callOKMethod();
			}
			catch (CATPPRCtrlError exc)
			{
				exc.printStackTrace();
				_this.callKOMethod(exc);
			}
			return answer;
		}
		
		
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRCtrlError;")]
		private bool checkAdapters(bool iDoInit)
		{
			bool answer = false;
			
			// The session comes from the dialog, falling back to the current session when the
			// dialog has none.
			CATSession session = parent.getSession();
			if (session == null) 
				session =CATSession.getCurrentSession();
			
			// Without a register manager the answer stays false and no adapter is examined.
			WSRegisterManager registerManager = WSRegisterManager.getRegisterManager(session);
			if (registerManager != null)
			{
				answer = true;
				
				System.String id = null;
				// The loop body is only the id assignment: each pass reads the head ID, then the
				// iterator removes it and asks whether it is started. The loop stops at the first
				// adapter that is not started or when the list empties. Example: with [A, B], A
				// started and B not, both are removed and answer ends false with id B.
				for (; adaptersID.size() > 0 && answer != false; adaptersID.removeElementAt(0), answer = registerManager.isAdapterStarted(id))
					id = (System.String) adaptersID.elementAt(0);
				{
					// This block runs once after the loop and acts on the last ID read, which is
					// no longer in the list.
					if (!answer)
					{
						if (iDoInit)
							answer = registerManager.initAdapter(parent,id , this, "onAfterInitAdapter");
					}
				}
			}
			return answer;
		}
		
		/// <summary>
		/// A Boolean true resumes the check on the remaining IDs, or calls the OK method when none
		/// remain. A Boolean false, a null or an exception calls the KO method. Any other non-null
		/// value does nothing.
		/// </summary>
		[JavaFlags(17)]
		public void  onAfterInitAdapter(CATDialog iSource, CATNotification iNotification, System.Object iData)
		{
			AdapterServices _this = this;
			
			_trace.println("onAfterInitAdapter iData=" + iData);
			
			if (iData != null)
			{
				if (iData is java.lang.Boolean)
				{
					java.lang.Boolean answer = (java.lang.Boolean) iData;
					if (answer.booleanValue())
					{
						if (adaptersID.size() > 0)
						{
							try 
							{
								if (_this.checkAdapters(true))
									_this.callOKMethod();
							}
							catch (CATPPRCtrlError exc)
							{
								exc.printStackTrace();
								_this.callKOMethod(exc);
							}
						}
						else
						{
							_this.callOKMethod();
						}
					}
					else
					{
						_trace.println("callKOMethod failedInitID");
						CATPPRCtrlError exc = new CATPPRCtrlError(null, "AdapterServices", "failedInitID");
						// The adapter name is added as parameter 1 only in the name-based mode,
						// where _adapters holds at least one entry.
						if (_adapters != null && _adapters.Length > 0)
							exc.setParameter(1, _adapters[0]);
						_this.callKOMethod(exc);
					}
				}
				else
				{
					if (iData is java.lang.Exception)
					{
						_trace.println("callKOMethod failedInitID");
						java.lang.Exception exc = (java.lang.Exception) iData;
						CATPPRCtrlError exception = null;
						// An existing CATPPRCtrlError is passed on unchanged, without an adapter
						// parameter.
						if (exc is CATPPRCtrlError)
							exception = (CATPPRCtrlError) (System.Object) exc;
						else
						{
							exception = new CATPPRCtrlError(exc, "AdapterServices", "failedInitID");
							if (_adapters != null && _adapters.Length > 0)
								exception.setParameter(1, _adapters[0]);
						}
						_this.callKOMethod(exception);
					}
				}
			}
			else
			{
				CATPPRCtrlError exc = new CATPPRCtrlError(null, "AdapterServices", "failedInitID");
				if (_adapters != null && _adapters.Length > 0)
					exc.setParameter(1, _adapters[0]);
				_this.callKOMethod(exc);
			}
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public new virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
