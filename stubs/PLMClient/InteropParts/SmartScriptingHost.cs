// Stand-in for the PLM client: the parts of the SmartScriptingHost interop (part 071) that the checkout
// lacks: the coclass interface, the event marker interface and the provider's cleanup half.
// EXCEPINFO in this interop is the stdole2 one, not System.Runtime.InteropServices.EXCEPINFO.
global using EXCEPINFO = JalvoVan.Std.Interop.stdole2.EXCEPINFO;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.JalvoVan.SmartScriptingHost
{
    [ComVisible(false), TypeLibType((short)16)]
    public interface ISmScriptControlEvents_Event { }

    [ComImport, Guid("5AB874EE-1A10-42C7-9CE7-E84DCFD0918E"), CoClass(typeof(SmScriptControlClass))]
    public interface SmScriptControl : ISmScriptControl, ISmScriptControlEvents_Event { }

    internal sealed partial class ISmScriptControlEvents_EventProvider
    {
        // Unadvises every sink still connected (called by Dispose).
        public new void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) return;
                foreach (ISmScriptControlEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
            finally { System.Threading.Monitor.Exit(this); }
        }
    }
}
