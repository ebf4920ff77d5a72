/*
 * Receives COM event callbacks and passes each one on to a managed delegate. The event provider
 * creates one helper per subscription, sets exactly one delegate, and stores the Advise cookie on
 * it. The three event methods with no delegate set do nothing when the source calls them.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace JalvoVan.Std.Interop.JalvoVan.SmartGatewayInboundProcessor
{
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ISmGatewayInboundProcessorEvents_SinkHelper : ISmGatewayInboundProcessorEvents
    {
        /// <summary>
        /// These fields are public so the provider can assign them directly. A null field makes its
        /// event method a no-op.
        /// </summary>
        public ISmGatewayInboundProcessorEvents_OnStateChangeEventHandler m_OnStateChangeDelegate;
        public ISmGatewayInboundProcessorEvents_OnProcessObjectSuccessEventHandler m_OnProcessObjectSuccessDelegate;
        public ISmGatewayInboundProcessorEvents_OnProcessObjectFailureEventHandler m_OnProcessObjectFailureDelegate;
        public ISmGatewayInboundProcessorEvents_OnObjectNotMappedEventHandler m_OnObjectNotMappedDelegate;
        /// <summary>
        /// Set from Advise, and later given to Unadvise to disconnect this particular sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Passes the old and new state, in that order, to the delegate if one is set, and
        /// otherwise ignores the call.
        /// </summary>
        public void OnStateChange(SmartGatewayInboundProcessorStateEnum a, SmartGatewayInboundProcessorStateEnum b)
        {
            if (this.m_OnStateChangeDelegate != null)
            {
                this.m_OnStateChangeDelegate(a, b);
                return;
            }
        }

        public void OnProcessObjectSuccess(string a)
        {
            if (this.m_OnProcessObjectSuccessDelegate != null)
            {
                this.m_OnProcessObjectSuccessDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Passes the object identity and the failure description to the delegate if one is set.
        /// </summary>
        public void OnProcessObjectFailure(string a, string b)
        {
            if (this.m_OnProcessObjectFailureDelegate != null)
            {
                this.m_OnProcessObjectFailureDelegate(a, b);
                return;
            }
        }

        public void OnObjectNotMapped(string a)
        {
            if (this.m_OnObjectNotMappedDelegate != null)
            {
                this.m_OnObjectNotMappedDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Internal, so new sinks come only from inside this assembly, starting unadvised (cookie
        /// 0) with no handlers.
        /// </summary>
        internal ISmGatewayInboundProcessorEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnStateChangeDelegate = null;
            this.m_OnProcessObjectSuccessDelegate = null;
            this.m_OnProcessObjectFailureDelegate = null;
            this.m_OnObjectNotMappedDelegate = null;
        }
    }
}
