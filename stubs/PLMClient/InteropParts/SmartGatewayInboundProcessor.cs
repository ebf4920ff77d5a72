// Stand-in for the PLM client: the parts of the SmartGatewayInboundProcessor interop (part 070) that the
// checkout lacks: the coclass interfaces, the event marker interface and the provider's cleanup half.
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.JalvoVan.SmartGatewayInboundProcessor
{
    [ComVisible(false), TypeLibType((short)16)]
    public interface ISmGatewayInboundProcessorEvents_Event { }

    [ComImport, Guid("784DD97C-EA2B-4971-B972-1EDDB9116BAF"), CoClass(typeof(SmGatewayInboundProcessorClass))]
    public interface SmGatewayInboundProcessor : ISmGatewayInboundProcessorRaw, ISmGatewayInboundProcessorEvents_Event { }

    [ComImport, Guid("BA59D3BD-A137-496E-8473-07C087FBDC98"), CoClass(typeof(SmGatewayInboundProcessorHelperClass))]
    public interface SmGatewayInboundProcessorHelper : ISmGatewayRawInboundProcessorHelper { }

    internal sealed partial class ISmGatewayInboundProcessorEvents_EventProvider
    {
        // Unadvises every sink still connected (called by Dispose).
        public new void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) return;
                foreach (ISmGatewayInboundProcessorEvents_SinkHelper sink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
            finally { System.Threading.Monitor.Exit(this); }
        }
    }
}
