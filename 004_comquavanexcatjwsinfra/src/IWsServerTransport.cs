namespace com.quavanex.catjwsinfra
{
    /// <summary>
    /// Server interface defining the contract for CATIA Java Web Services message
    /// transport mechanisms.
    /// </summary>
    public interface IWsServerTransport
    {
        /// <summary>
        /// This abstract method represents the point in which the implementation is
        /// asked to receive incoming web service requests. This can be HTTP Requests
        /// through a servlet, socket messages, etc.
        /// </summary>
        /// <param name="request">either an HttpServletRequest, GateServletRequest or other.</param>
        /// <param name="service">the service that will process this request.</param>
        /// <param name="descriptor">the service descriptor.</param>
        void invoke(IWsRequest request, object service, ServiceDescriptor descriptor);
    }
}
