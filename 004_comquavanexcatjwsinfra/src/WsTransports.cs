namespace com.quavanex.catjwsinfra
{
    /// <summary>
    /// The server side of the SOAP transport for the services the servlet serves: the DS SOAP
    /// implementation of the transports part (008), found by name since that part builds on this one.
    /// </summary>
    public class DSWsServerTransport : IWsServerTransport
    {
        private const string IMPLEMENTATION = "com.quavanex.catjwsinfra.transport.soap.IWsServerTransportDsSoapImpl";
        private IWsServerTransport _impl;

        public virtual void invoke(IWsRequest request, object service, ServiceDescriptor descriptor)
        {
            if (_impl == null)
                _impl = (IWsServerTransport) java.lang.Class.forName(IMPLEMENTATION).newInstance();
            _impl.invoke(request, service, descriptor);
        }
    }

    /// <summary>The transport of the CAA services (described by WSDL): the same SOAP messages.</summary>
    public class CaaWsServerTransport : DSWsServerTransport
    {
    }

    /// <summary>A servlet request seen by a server transport.</summary>
    public class ServletWsRequest : IWsRequest
    {
        private com.quavanex.catjsystem.CATServletRequest _request;

        public ServletWsRequest(com.quavanex.catjsystem.CATServletRequest request)
        {
            _request = request;
        }

        public virtual string getContentType() { return _request.getContentType(); }
        public virtual int getContentLength() { return _request.getContentLength(); }
        public virtual string getRequestURI() { return _request.getRequestURI(); }
        public virtual void setContentType(string iContentType) { _request.setContentType(iContentType); }
        public virtual void setContentLength(int iContentLength) { _request.setContentLength(iContentLength); }
        public virtual java.io.InputStream getInput() { return _request.getInput(); }
        public virtual java.io.OutputStream getOutput() { return _request.getOutput(); }
        public virtual void sendError(int iStatus) { _request.sendError(iStatus); }
    }
}
