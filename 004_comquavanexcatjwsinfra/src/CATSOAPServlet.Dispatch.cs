namespace com.quavanex.catjwsinfra
{
    using CATServletRequest = com.quavanex.catjsystem.CATServletRequest;
    using CATSession = com.quavanex.catjsystem.CATSession;

    // The service router's POST: the service named by ?service= (':' written '!') or by the path
    // receives the SOAP request; an unknown service gets a SOAP fault. The first request sets up
    // the service directory, which publishes the services of the installed descriptors.
    public partial class CATSOAPServlet
    {
        public override void requestPost(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
        {
            setServerProperties(iSession, iRequest);
            InternalServiceManager.initializeServiceDirectory(iSession);
            string serviceId = iRequest.getParameter("service");
            if (serviceId == null && iPathInfo != null)
                serviceId = iPathInfo.TrimStart('/');
            serviceId = (serviceId ?? "").Replace('!', ':');
            if (mon.isTracing(1))
                mon.traceText("CATSOAPServlet.requestPost(" + serviceId + ")");
            ServiceDescriptor descriptor = ServiceDescriptor.getDescriptorById(serviceId);
            if (descriptor == null)
            {
                fault(iRequest, "Unknown service " + serviceId);
                return;
            }
            if (descriptor.getLanguage().Equals(ServiceDescriptor.Language.CPP_LANGUAGE))
            {
                com.quavanex.catjwsinfra.catjwsicppdispatcher.RemoteConnectionManager.getInstance().sendAndReceive(descriptor, iRequest);
                return;
            }
            object service = CATServiceManager.getInstance().findService(serviceId, false);
            (descriptor.isCaa() ? _caaTransport : _dsTransport).invoke(new ServletWsRequest(iRequest), service, descriptor);
        }

        /// <summary>
        /// The server's root as the services read it from the session (HTTP.Server, HTTP.ContextPath),
        /// taken from the request when the session lacks it.
        /// </summary>
        internal static void setServerProperties(CATSession iSession, CATServletRequest iRequest)
        {
            if (iSession.getProperty("HTTP.Server") != null)
                return;
            iSession.setProperty("HTTP.Server", "http://" + iRequest.getHeader("Host"));
            iSession.setProperty("HTTP.ContextPath", com.quavanex.catjsystem.CATServletManager.getURI(iSession, ""));
        }

        private static void fault(CATServletRequest iRequest, string message)
        {
            iRequest.sendError(500);
            iRequest.setContentType("text/xml; charset=utf-8");
            iRequest.getOutput().write(com.ms.vjsharp.lang.StringImpl.getBytes("<?xml version='1.0' encoding='UTF-8'?>\r\n<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault><faultcode>soap:Client</faultcode><faultstring>"
                + System.Security.SecurityElement.Escape(message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>"));
        }
    }
}
