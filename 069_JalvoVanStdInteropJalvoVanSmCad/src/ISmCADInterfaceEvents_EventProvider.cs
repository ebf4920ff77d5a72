/*
 * Connects .NET event handlers to the server's COM connection point. Each add creates a fresh sink
 * helper, registers it through Advise, and keeps it, with its cookie, in a list. Each remove finds
 * the first sink holding an equal delegate, unregisters it with Unadvise and drops it. The
 * connection point is looked up lazily on the first add and released when the last sink is
 * removed, so the next add looks it up again. The connection point and the sink list change only
 * while the lock on this object is held.
 */
namespace JalvoVan.Std.Interop.JalvoVan.SmCad
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class ISmCADInterfaceEvents_EventProvider : ISmCADInterfaceEvents_Event, IDisposable
    {
        /// <summary>
        /// This is the constructor's argument cast to IConnectionPointContainer; it is kept and
        /// reused each time Init runs.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds the advised sink helpers, one per added handler. It is null before the first add
        /// and again after the last remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add and after the last remove; while it is non-null, the sink list
        /// also exists.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint point;
            // The interface id is built from a 16-byte array and passed to FindConnectionPoint. If
            // that call fails it throws before either field is set, so a later add simply retries.
            Guid guid = new Guid(new byte[] { 
                0x90, 170, 210, 0x6f, 0x63, 0x3a, 210, 0x11, 0xbd, 0x22, 0, 0x10, 0x4b, 0x27, 0x97, 0x5f
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out point);
            this.m_ConnectionPoint = point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_OnLFCOperation(ISmCADInterfaceEvents_OnLFCOperationEventHandler handler)
        {
            IConnectionPoint connectionPoint;
            int cookie;
            bool lockTaken = false;
            try
            {
                // The lockTaken flag lets the finally block call Exit only when Enter actually
                // took the lock.
                Monitor.Enter(this, ref lockTaken);
                // The first add, or the first add after everything was released, looks the
                // connection point up again.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                ISmCADInterfaceEvents_SinkHelper eventSink = new ISmCADInterfaceEvents_SinkHelper();
                connectionPoint = this.m_ConnectionPoint;
                // Advise returns the cookie that Unadvise needs later. If Advise throws, the sink
                // is never added to the list.
                connectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                // The handler is set after Advise, so an event fired in between finds a null
                // delegate and is ignored. The other delegate stays null, so this sink forwards
                // only one kind of event.
                eventSink.m_OnLFCOperationDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSink);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        public void add_OnLFCOperationIUnknown(ISmCADInterfaceEvents_OnLFCOperationIUnknownEventHandler handler)
        {
            IConnectionPoint connectionPoint;
            int cookie;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // This follows the same steps as add_OnLFCOperation but stores the handler in the
                // IUnknown-named delegate field.
                ISmCADInterfaceEvents_SinkHelper eventSink = new ISmCADInterfaceEvents_SinkHelper();
                connectionPoint = this.m_ConnectionPoint;
                connectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                eventSink.m_OnLFCOperationIUnknownDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSink);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        public void Dispose()
        {
            // Looks up a non-public instance method named Finalize by reflection and invokes it,
            // then suppresses finalization so the garbage collector does not run it again.
            this.GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        public ISmCADInterfaceEvents_EventProvider(object pConnectionPointContainer)
        {
            // The cast throws if the object does not implement IConnectionPointContainer; no
            // connection point is looked up until the first add.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) pConnectionPointContainer;
        }

        public void remove_OnLFCOperation(ISmCADInterfaceEvents_OnLFCOperationEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                // A null list means nothing is currently advised, so removing does nothing.
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is read before RemoveAt, so count <= 1 below means the sink being
                    // removed was the only one. With one sink, count is 1, and the connection
                    // point is released too; with three, count is 3, and two sinks stay.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ISmCADInterfaceEvents_SinkHelper helper = (ISmCADInterfaceEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Delegates match by Equals (same method and target), and only the first
                        // match is removed, so a handler added twice must be removed twice.
                        if ((helper.m_OnLFCOperationDelegate != null) && helper.m_OnLFCOperationDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                // Releasing the wrapper and nulling both fields returns the
                                // provider to its initial state, so a later add calls Init again.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // The list has just shrunk, so continuing the loop with the stale
                            // count would index past its end.
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        public void remove_OnLFCOperationIUnknown(ISmCADInterfaceEvents_OnLFCOperationIUnknownEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ISmCADInterfaceEvents_SinkHelper helper = (ISmCADInterfaceEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // This uses the same matching and teardown as remove_OnLFCOperation,
                        // compared against the IUnknown-named delegate field.
                        if ((helper.m_OnLFCOperationIUnknownDelegate != null) && helper.m_OnLFCOperationIUnknownDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
    }
}
