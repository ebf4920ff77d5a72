/*
 * Implements the event interface as a COM sink that forwards each incoming call to a stored
 * delegate. The event provider creates one helper per subscription, sets one delegate and the
 * cookie from Advise, and keeps the helper so that cookie can be unadvised later. COM calls every
 * method on every advised sink, so each method checks its own delegate and does nothing when it is
 * null.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace JalvoVan.Std.Interop.JalvoVan.SmartScriptingHost
{
    /// <summary>
    /// ClassInterfaceType.None exposes only the implemented event interface to COM, with no
    /// generated class interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ISmScriptControlEvents_SinkHelper : ISmScriptControlEvents
    {
        /// <summary>
        /// Holds the cookie returned by IConnectionPoint.Advise; it stays zero until the provider
        /// sets it after advising.
        /// </summary>
        public int m_dwCookie;
        public ISmScriptControlEvents_OnStateChangedEventHandler m_OnStateChangedDelegate;
        public ISmScriptControlEvents_OnScriptErrorEventHandler m_OnScriptErrorDelegate;
        public ISmScriptControlEvents_OnScriptTerminateEventHandler m_OnScriptTerminateDelegate;
        public ISmScriptControlEvents_OnGetItemInfoEventHandler m_OnGetItemInfoDelegate;
        public ISmScriptControlEvents_OnEnterScriptEventHandler m_OnEnterScriptDelegate;
        public ISmScriptControlEvents_OnLeaveScriptEventHandler m_OnLeaveScriptDelegate;

        public void OnStateChanged(ScriptStateEnum a)
        {
            if (m_OnStateChangedDelegate != null)
            {
                m_OnStateChangedDelegate(a);
                return;
            }
            return;
        }

        /// <summary>
        /// b is passed on by reference, so a handler's change to the error action reaches the COM
        /// caller; with no handler, b goes back unchanged.
        /// </summary>
        public void OnScriptError(ISmScriptErrorInfo a, ref ScriptErrorActionEnum b)
        {
            if (m_OnScriptErrorDelegate != null)
            {
                m_OnScriptErrorDelegate(a, ref b);
                return;
            }
            return;
        }

        public void OnScriptTerminate(object a, global::JalvoVan.Std.Interop.stdole2.EXCEPINFO b)
        {
            if (m_OnScriptTerminateDelegate != null)
            {
                m_OnScriptTerminateDelegate(a, b);
                return;
            }
            return;
        }

        /// <summary>
        /// c and d go to the handler by reference and come back to the caller; with no handler,
        /// both are left unchanged.
        /// </summary>
        public void OnGetItemInfo(string a, ScriptInfoEnum b, ref object c, ref object d)
        {
            if (m_OnGetItemInfoDelegate != null)
            {
                m_OnGetItemInfoDelegate(a, b, ref c, ref d);
                return;
            }
            return;
        }

        public void OnEnterScript()
        {
            if (m_OnEnterScriptDelegate != null)
            {
                m_OnEnterScriptDelegate();
                return;
            }
            return;
        }

        public void OnLeaveScript()
        {
            if (m_OnLeaveScriptDelegate != null)
            {
                m_OnLeaveScriptDelegate();
                return;
            }
            return;
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as the event provider, creates helpers;
        /// all delegates start null until one is assigned.
        /// </summary>
        internal ISmScriptControlEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnStateChangedDelegate = null;
            m_OnScriptErrorDelegate = null;
            m_OnScriptTerminateDelegate = null;
            m_OnGetItemInfoDelegate = null;
            m_OnEnterScriptDelegate = null;
            m_OnLeaveScriptDelegate = null;
        }
    }
}
