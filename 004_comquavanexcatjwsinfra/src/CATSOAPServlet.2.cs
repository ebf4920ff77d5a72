namespace com.quavanex.catjwsinfra
{
    using CATServletRequest = com.quavanex.catjsystem.CATServletRequest;
    using CATSession = com.quavanex.catjsystem.CATSession;

    // The service router's POST: the service named by ?service= (':' written '!') or by the path
    // receives the SOAP request; an unknown service gets a SOAP fault.
    public partial class CATSOAPServlet
    {
        public override void requestPost(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
        {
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

        private static void fault(CATServletRequest iRequest, string message)
        {
            iRequest.sendError(500);
            iRequest.setContentType("text/xml; charset=utf-8");
            iRequest.getOutput().write(com.ms.vjsharp.lang.StringImpl.getBytes("<?xml version='1.0' encoding='UTF-8'?>\r\n<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault><faultcode>soap:Client</faultcode><faultstring>"
                + System.Security.SecurityElement.Escape(message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>"));
        }
    }
}
