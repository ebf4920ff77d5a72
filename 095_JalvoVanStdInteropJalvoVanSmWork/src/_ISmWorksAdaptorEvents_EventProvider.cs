/*
 * Bridges COM connection-point events to managed delegates. On the first add, the provider looks
 * up the connection point on its container. Every add then advises a new sink holding the handler
 * and keeps it, with its cookie, in a list. Removing a handler unadvises the first sink whose
 * delegate equals it, and removing the last sink releases the connection point so a later add
 * starts over. The server calls OnSTSave on a sink, which forwards the call to that sink's
 * delegate.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace JalvoVan.Std.Interop.JalvoVan.SmWorksLib
{
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _ISmWorksAdaptorEvents_SinkHelper : global::JalvoVan.Std.Interop.JalvoVan.SmWorksLib._ISmWorksAdaptorEvents
    {
        /// <summary>
        /// This is set only after Advise returns, so an event fired in between finds it null and is
        /// dropped by the check in OnSTSave.
        /// </summary>
        public global::JalvoVan.Std.Interop.JalvoVan.SmWorksLib._ISmWorksAdaptorEvents_OnSTSaveEventHandler m_OnSTSaveDelegate;
        /// <summary>
        /// Cookie returned by Advise; Unadvise needs it to detach this exact sink.
        /// </summary>
        public int m_dwCookie;

        public void OnSTSave()
        {
            if (m_OnSTSaveDelegate != null)
            {
                m_OnSTSaveDelegate();
            }
        }

        internal _ISmWorksAdaptorEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnSTSaveDelegate = null;
        }
    }

    internal sealed partial class _ISmWorksAdaptorEvents_EventProvider : global::JalvoVan.Std.Interop.JalvoVan.SmWorksLib._ISmWorksAdaptorEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds every advised sink so that each stays referenced and its cookie can be found on
        /// removal. It is null before the first add and after the last removal.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint = null;
            // The IID passed to FindConnectionPoint is built from this 16-byte table. If the
            // lookup fails, it throws before m_ConnectionPoint is set, so the next add calls Init
            // again.
            System.Guid tmpIID = new global::System.Guid(new byte[16]{
  6,
  56,
  182,
  195,
  117,
  159,
  230,
  64,
  150,
  31,
  59,
  219,
  201,
  227,
  184,
  138
});
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            m_ConnectionPoint = tmpConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_OnSTSave(global::JalvoVan.Std.Interop.JalvoVan.SmWorksLib._ISmWorksAdaptorEvents_OnSTSaveEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                global::JalvoVan.Std.Interop.JalvoVan.SmWorksLib._ISmWorksAdaptorEvents_SinkHelper tmpSinkHelper = new global::JalvoVan.Std.Interop.JalvoVan.SmWorksLib._ISmWorksAdaptorEvents_SinkHelper();

                int dwCookie;
                m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_OnSTSaveDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }

        public void remove_OnSTSave(global::JalvoVan.Std.Interop.JalvoVan.SmWorksLib._ISmWorksAdaptorEvents_OnSTSaveEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                {
                    return;
                }

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count;index++ )
                {
                    global::JalvoVan.Std.Interop.JalvoVan.SmWorksLib._ISmWorksAdaptorEvents_SinkHelper tmpSinkHelper = (global::JalvoVan.Std.Interop.JalvoVan.SmWorksLib._ISmWorksAdaptorEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // Delegate Equals compares target and method, so a handler that was never
                    // added, or was already removed, matches nothing and the call does nothing.
                    if (tmpSinkHelper.m_OnSTSaveDelegate == null || !tmpSinkHelper.m_OnSTSaveDelegate.Equals(handler))
                    {
                        continue;
                    }
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                    // count was read before RemoveAt. With one sink, count is 1, the list is now
                    // empty and the connection point is released. With two sinks, count is 2 and
                    // the connection point stays.
                    if (count <= 1)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                    // Only the first match is removed, so a handler added twice needs two removes.
                    break;
                }
            }
        }

        public _ISmWorksAdaptorEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            // Runs this object's Finalize now through reflection, then SuppressFinalize stops the
            // finalizer from running again later.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
