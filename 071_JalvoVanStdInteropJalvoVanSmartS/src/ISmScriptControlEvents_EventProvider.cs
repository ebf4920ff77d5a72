/*
 * Connects managed event handlers to the COM object's ISmScriptControlEvents connection point. The
 * constructor only stores the object as an IConnectionPointContainer; the first add_ call runs
 * Init to find the connection point and create the helper list. Each add_ creates its own sink
 * helper, advises it, and keeps it together with its cookie. Each remove_ finds the first helper
 * holding an equal delegate for that event and unadvises it by cookie; removing the last helper
 * releases the connection point, so a later add_ starts over. Every add_ and remove_ locks on this
 * instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Collections;

namespace JalvoVan.Std.Interop.JalvoVan.SmartScriptingHost
{
    internal sealed partial class ISmScriptControlEvents_EventProvider : ISmScriptControlEvents_Event, IDisposable
    {
        /// <summary>
        /// Set only by the constructor; Init queries it again each time the connection point has
        /// been released.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per add_ call, in the order they were added. It is null until the
        /// first add_ and is set to null again after the last helper is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null before the first add_ and after the last remove_; the add_ methods test it to
        /// decide whether Init must run.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs only under the lock and only while m_ConnectionPoint is null, so it runs once for
        /// each time the connection point is acquired.
        /// </summary>
        private void Init()
        {
            IConnectionPoint point;
            // This must equal the Guid on ISmScriptControlEvents, or FindConnectionPoint looks up
            // a different interface.
            Guid guid = new Guid(new byte[] { 
                // 35929333-5AF4-42AC-883B-79C8DD898302
                0x33, 0x93, 0x92, 0x35, 0xF4, 0x5A, 0xAC, 0x42, 0x88, 0x3B, 0x79, 0xC8, 0xDD, 0x89, 0x83, 0x02
            });

            // A failing HRESULT from this call surfaces as an exception; m_ConnectionPoint then
            // stays null, and the next add_ tries again.
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out point);
            m_ConnectionPoint = point;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each call advises a new helper that forwards only OnStateChanged to a. Adding the same
        /// delegate twice advises two helpers, so a is then called twice for each event.
        /// </summary>
        public void add_OnStateChanged(ISmScriptControlEvents_OnStateChangedEventHandler a)
        {
            // Locking on this instance serializes all add_ and remove_ calls, so two first
            // subscribers cannot both run Init.
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                // Every helper is advised for all six event methods; the helper ignores the
                // methods that have no delegate set.
                ISmScriptControlEvents_SinkHelper tmpEventSinkHelper = new ISmScriptControlEvents_SinkHelper();
                int tmpCookie = 0;
                
                // If Advise throws, nothing is added to the list. An event fired before the
                // delegate is assigned below finds a null delegate and is dropped.
                m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpCookie); 
                // remove_ later passes this cookie to Unadvise to detach this helper.
                tmpEventSinkHelper.m_dwCookie = tmpCookie;
                tmpEventSinkHelper.m_OnStateChangedDelegate = a;
            
                m_aEventSinkHelpers.Add(tmpEventSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }    
        }

        /// <summary>
        /// A delegate that was never added, a null a, or a list that was never created leaves
        /// everything unchanged, because Equals with null is false.
        /// </summary>
        public void remove_OnStateChanged(ISmScriptControlEvents_OnStateChangedEventHandler a)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    // The count is taken once before the loop. The loop breaks right after its
                    // only RemoveAt, so the shrinking list is not indexed again.
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < tmpCount; i++)
                    {
                        ISmScriptControlEvents_SinkHelper tmpSinkHelper = (ISmScriptControlEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Delegate equality compares target and method, and for a multicast
                        // delegate the whole invocation list, so a new delegate made from the same
                        // method and target matches. Helpers made for other events hold null here
                        // and are skipped.
                        if (tmpSinkHelper.m_OnStateChangedDelegate != null && tmpSinkHelper.m_OnStateChangedDelegate.Equals(a))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            // tmpCount is the size before removal, so 1 means the list is now
                            // empty. For example, with one OnStateChanged and one OnScriptError
                            // helper, removing one sees 2 and keeps the point; removing the other
                            // then sees 1 and releases it.
                            if (tmpCount == 1)
                            {
                                // Releasing the point and nulling both fields returns the provider
                                // to its starting state, so the next add_ runs Init again.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_OnStateChanged, but the new helper forwards only OnScriptError.
        /// </summary>
        public void add_OnScriptError(ISmScriptControlEvents_OnScriptErrorEventHandler a)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                ISmScriptControlEvents_SinkHelper tmpEventSinkHelper = new ISmScriptControlEvents_SinkHelper();
                int tmpCookie = 0;
                
                m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpCookie); 
                tmpEventSinkHelper.m_dwCookie = tmpCookie;
                tmpEventSinkHelper.m_OnScriptErrorDelegate = a;
            
                m_aEventSinkHelpers.Add(tmpEventSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }    
        }

        /// <summary>
        /// Same matching and teardown as remove_OnStateChanged, comparing each helper's
        /// OnScriptError delegate.
        /// </summary>
        public void remove_OnScriptError(ISmScriptControlEvents_OnScriptErrorEventHandler a)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < tmpCount; i++)
                    {
                        ISmScriptControlEvents_SinkHelper tmpSinkHelper = (ISmScriptControlEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tmpSinkHelper.m_OnScriptErrorDelegate != null && tmpSinkHelper.m_OnScriptErrorDelegate.Equals(a))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            // This releases the point when the removed helper was the last one of
                            // any event kind, not only the last OnScriptError helper.
                            if (tmpCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_OnStateChanged, but the new helper forwards only OnScriptTerminate.
        /// </summary>
        public void add_OnScriptTerminate(ISmScriptControlEvents_OnScriptTerminateEventHandler a)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                ISmScriptControlEvents_SinkHelper tmpEventSinkHelper = new ISmScriptControlEvents_SinkHelper();
                int tmpCookie = 0;
                
                m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpCookie); 
                tmpEventSinkHelper.m_dwCookie = tmpCookie;
                tmpEventSinkHelper.m_OnScriptTerminateDelegate = a;
            
                m_aEventSinkHelpers.Add(tmpEventSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }    
        }

        /// <summary>
        /// Same matching and teardown as remove_OnStateChanged, comparing each helper's
        /// OnScriptTerminate delegate.
        /// </summary>
        public void remove_OnScriptTerminate(ISmScriptControlEvents_OnScriptTerminateEventHandler a)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < tmpCount; i++)
                    {
                        ISmScriptControlEvents_SinkHelper tmpSinkHelper = (ISmScriptControlEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tmpSinkHelper.m_OnScriptTerminateDelegate != null && tmpSinkHelper.m_OnScriptTerminateDelegate.Equals(a))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if (tmpCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_OnStateChanged, but the new helper forwards only OnGetItemInfo.
        /// </summary>
        public void add_OnGetItemInfo(ISmScriptControlEvents_OnGetItemInfoEventHandler a)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                ISmScriptControlEvents_SinkHelper tmpEventSinkHelper = new ISmScriptControlEvents_SinkHelper();
                int tmpCookie = 0;
                
                m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpCookie); 
                tmpEventSinkHelper.m_dwCookie = tmpCookie;
                tmpEventSinkHelper.m_OnGetItemInfoDelegate = a;
            
                m_aEventSinkHelpers.Add(tmpEventSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }    
        }

        /// <summary>
        /// Same matching and teardown as remove_OnStateChanged, comparing each helper's
        /// OnGetItemInfo delegate.
        /// </summary>
        public void remove_OnGetItemInfo(ISmScriptControlEvents_OnGetItemInfoEventHandler a)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < tmpCount; i++)
                    {
                        ISmScriptControlEvents_SinkHelper tmpSinkHelper = (ISmScriptControlEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tmpSinkHelper.m_OnGetItemInfoDelegate != null && tmpSinkHelper.m_OnGetItemInfoDelegate.Equals(a))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if (tmpCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_OnStateChanged, but the new helper forwards only OnEnterScript.
        /// </summary>
        public void add_OnEnterScript(ISmScriptControlEvents_OnEnterScriptEventHandler a)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                ISmScriptControlEvents_SinkHelper tmpEventSinkHelper = new ISmScriptControlEvents_SinkHelper();
                int tmpCookie = 0;
                
                m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpCookie); 
                tmpEventSinkHelper.m_dwCookie = tmpCookie;
                tmpEventSinkHelper.m_OnEnterScriptDelegate = a;
            
                m_aEventSinkHelpers.Add(tmpEventSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }    
        }

        /// <summary>
        /// Same matching and teardown as remove_OnStateChanged, comparing each helper's
        /// OnEnterScript delegate.
        /// </summary>
        public void remove_OnEnterScript(ISmScriptControlEvents_OnEnterScriptEventHandler a)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < tmpCount; i++)
                    {
                        ISmScriptControlEvents_SinkHelper tmpSinkHelper = (ISmScriptControlEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tmpSinkHelper.m_OnEnterScriptDelegate != null && tmpSinkHelper.m_OnEnterScriptDelegate.Equals(a))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if (tmpCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_OnStateChanged, but the new helper forwards only OnLeaveScript.
        /// </summary>
        public void add_OnLeaveScript(ISmScriptControlEvents_OnLeaveScriptEventHandler a)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                ISmScriptControlEvents_SinkHelper tmpEventSinkHelper = new ISmScriptControlEvents_SinkHelper();
                int tmpCookie = 0;
                
                m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpCookie); 
                tmpEventSinkHelper.m_dwCookie = tmpCookie;
                tmpEventSinkHelper.m_OnLeaveScriptDelegate = a;
            
                m_aEventSinkHelpers.Add(tmpEventSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }    
        }

        /// <summary>
        /// Same matching and teardown as remove_OnStateChanged, comparing each helper's
        /// OnLeaveScript delegate.
        /// </summary>
        public void remove_OnLeaveScript(ISmScriptControlEvents_OnLeaveScriptEventHandler a)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < tmpCount; i++)
                    {
                        ISmScriptControlEvents_SinkHelper tmpSinkHelper = (ISmScriptControlEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tmpSinkHelper.m_OnLeaveScriptDelegate != null && tmpSinkHelper.m_OnLeaveScriptDelegate.Equals(a))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if (tmpCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// If a does not support IConnectionPointContainer, the cast throws InvalidCastException
        /// here. No connection point is looked up until the first add_.
        /// </summary>
        public ISmScriptControlEvents_EventProvider(Object a)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)a;
        }

        /// <summary>
        /// Calls Finalize on the calling thread, then GC.SuppressFinalize stops the collector from
        /// finalizing this object again afterwards.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
