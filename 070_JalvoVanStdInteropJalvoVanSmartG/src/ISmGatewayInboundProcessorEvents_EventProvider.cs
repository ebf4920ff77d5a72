/*
 * Gives managed code event subscription on a COM object that exposes a connection point container.
 * Each add_ call connects to the connection point on first use, creates a new sink helper carrying
 * only the given handler, and advises it to get a cookie. Each remove_ call finds the first sink
 * holding an equal handler, unadvises it, and releases the connection point once the last sink is
 * gone. All add and remove calls lock on this instance, so the sink list, the connection point and
 * the cookies change together.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Threading;

namespace JalvoVan.Std.Interop.JalvoVan.SmartGatewayInboundProcessor
{
    internal sealed partial class ISmGatewayInboundProcessorEvents_EventProvider : ISmGatewayInboundProcessorEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and kept for the object's lifetime, so Init can reconnect
        /// after the last handler has been removed.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds one sink per subscribed handler, of any event kind. It is null before the first
        /// add and again after the last removal, which turns every remove_ into a no-op.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means not connected. Each add_ checks it and calls Init, and the final removal sets
        /// it back to null.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs only while no connection point is held. It looks up the connection point for the
        /// GUID built below and starts a new, empty sink list. If the lookup fails, the COM error
        /// surfaces as an exception from the add_ call, and that call's finally block still
        /// releases the lock.
        /// </summary>
        private void Init()
        {
            IConnectionPoint point = null;
            // The GUID is built from a 16-byte array in Guid byte order and passed by ref, as
            // FindConnectionPoint requires.
            Guid guid = new System.Guid(new byte[] {
                            96,
                            190,
                            248,
                            20,
                            94,
                            95,
                            237,
                            66,
                            156,
                            12,
                            242,
                            220,
                            82,
                            84,
                            114,
                            95
                        });
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out point);
            m_ConnectionPoint = point;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each call creates a separate COM connection, even when the same handler is already
        /// subscribed. Adding h twice makes two sinks with two cookies, and it takes two removes to
        /// disconnect both.
        /// </summary>
        public void add_OnStateChange(ISmGatewayInboundProcessorEvents_OnStateChangeEventHandler h)
        {
            // Locks this instance, so a concurrent remove cannot release the connection point
            // between the null check and Advise.
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISmGatewayInboundProcessorEvents_SinkHelper sink = new ISmGatewayInboundProcessorEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the sink with the COM source. The cookie it returns is the only
                // handle Unadvise accepts later, so it is stored on the sink itself.
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                // Only this delegate is set. The sink's other event methods stay no-ops.
                sink.m_OnStateChangeDelegate = h;
                m_aEventSinkHelpers.Add(sink);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes at most one subscription per call: the first sink whose OnStateChange delegate
        /// equals h. Delegate Equals compares target and method, so a handler built from the same
        /// instance method still matches.
        /// </summary>
        public void remove_OnStateChange(ISmGatewayInboundProcessorEvents_OnStateChangeEventHandler h)
        {
            Monitor.Enter(this);
            try
            {
                // When nothing has been added, or after the last removal, there is nothing to
                // unadvise.
                if (m_aEventSinkHelpers != null)
                {
                    // Count is taken before RemoveAt, so count equal to 1 means the sink just
                    // removed was the last one.
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            ISmGatewayInboundProcessorEvents_SinkHelper sink;
                            sink = (ISmGatewayInboundProcessorEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Sinks made for other events hold null here and are skipped.
                            if ((sink.m_OnStateChangeDelegate != null) &&
                    (sink.m_OnStateChangeDelegate.Equals(h) == true))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                // After Unadvise, the source stops calling this sink.
                                m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                                // For example, with two sinks subscribed (count 2), removing one
                                // leaves the other advised on the same connection point, so the
                                // connection point is kept.
                                if (1 < count) break;
                                // This runs only when the removed sink was the sole entry.
                                // Releasing the connection point and nulling both fields makes the
                                // next add_ run Init again.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            i = i + 1;
                        }
                        while (i < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same pattern as add_OnStateChange, setting only the success delegate on the
        /// new sink.
        /// </summary>
        public void add_OnProcessObjectSuccess(ISmGatewayInboundProcessorEvents_OnProcessObjectSuccessEventHandler h)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISmGatewayInboundProcessorEvents_SinkHelper sink = new ISmGatewayInboundProcessorEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_OnProcessObjectSuccessDelegate = h;
                m_aEventSinkHelpers.Add(sink);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same pattern as remove_OnStateChange, matching on the success delegate only.
        /// </summary>
        public void remove_OnProcessObjectSuccess(ISmGatewayInboundProcessorEvents_OnProcessObjectSuccessEventHandler h)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            ISmGatewayInboundProcessorEvents_SinkHelper sink;
                            sink = (ISmGatewayInboundProcessorEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((sink.m_OnProcessObjectSuccessDelegate != null) &&
                    (sink.m_OnProcessObjectSuccessDelegate.Equals(h) == true))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                                if (1 < count) break;
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            i = i + 1;
                        }
                        while (i < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same pattern as add_OnStateChange, setting only the failure delegate.
        /// </summary>
        public void add_OnProcessObjectFailure(ISmGatewayInboundProcessorEvents_OnProcessObjectFailureEventHandler h)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISmGatewayInboundProcessorEvents_SinkHelper sink = new ISmGatewayInboundProcessorEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_OnProcessObjectFailureDelegate = h;
                m_aEventSinkHelpers.Add(sink);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same pattern as remove_OnStateChange, matching on the failure delegate.
        /// </summary>
        public void remove_OnProcessObjectFailure(ISmGatewayInboundProcessorEvents_OnProcessObjectFailureEventHandler h)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            ISmGatewayInboundProcessorEvents_SinkHelper sink;
                            sink = (ISmGatewayInboundProcessorEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((sink.m_OnProcessObjectFailureDelegate != null) &&
                    (sink.m_OnProcessObjectFailureDelegate.Equals(h) == true))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                                if (1 < count) break;
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            i = i + 1;
                        }
                        while (i < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same pattern as add_OnStateChange, setting only the not-mapped delegate.
        /// </summary>
        public void add_OnObjectNotMapped(ISmGatewayInboundProcessorEvents_OnObjectNotMappedEventHandler h)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ISmGatewayInboundProcessorEvents_SinkHelper sink = new ISmGatewayInboundProcessorEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_OnObjectNotMappedDelegate = h;
                m_aEventSinkHelpers.Add(sink);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same pattern as remove_OnStateChange, matching on the not-mapped delegate.
        /// </summary>
        public void remove_OnObjectNotMapped(ISmGatewayInboundProcessorEvents_OnObjectNotMappedEventHandler h)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        do
                        {
                            ISmGatewayInboundProcessorEvents_SinkHelper sink;
                            sink = (ISmGatewayInboundProcessorEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if ((sink.m_OnObjectNotMappedDelegate != null) &&
                    (sink.m_OnObjectNotMappedDelegate.Equals(h) == true))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                                if (1 < count) break;
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            i = i + 1;
                        }
                        while (i < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// cmp must implement IConnectionPointContainer, otherwise the cast throws
        /// InvalidCastException. No connection is made until the first add_.
        /// </summary>
        public ISmGatewayInboundProcessorEvents_EventProvider(Object cmp)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)cmp;
        }

        /// <summary>
        /// Runs the Finalize cleanup directly, then GC.SuppressFinalize stops the garbage collector
        /// from running it a second time.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
