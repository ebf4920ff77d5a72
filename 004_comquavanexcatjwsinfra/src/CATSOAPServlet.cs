/*
 * Routes each request by HTTP method. A POST is handed to requestPost. Any other method, including
 * a request that reports no method, gets a fixed HTML page saying that only POST is accepted.
 */
using System;
using com.ms.vjsharp.lang;
using com.quavanex.catjwsinfra.uddi;

namespace com.quavanex.catjwsinfra
{
    using Boolean = System.Boolean;
    using String = System.String;

    using CATTrace = com.quavanex.catjsystem.CATTrace;
    using CATIMonitor = com.quavanex.catjsystem.catjsymonitor.CATIMonitor;
    using CATServlet = com.quavanex.catjsystem.CATServlet;
    using CATServletRequest = com.quavanex.catjsystem.CATServletRequest;
    using CATSession = com.quavanex.catjsystem.CATSession;

    /// <summary> Servlet receiving SOAP requests; only HTTP POST is accepted.</summary>
    public partial class CATSOAPServlet : CATServlet
	{
		
		/// <summary>
		/// Static, so every servlet instance shares the one monitor fetched from the factory under
		/// the "CATJWSInfraImpl" name.
		/// </summary>
		private static CATIMonitor mon = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().getMonitor("CATJWSInfraImpl");
		private IWsServerTransport _dsTransport = new DSWsServerTransport();
		IWsServerTransport _caaTransport = new CaaWsServerTransport();
		
        public override void request(String iPathInfo, CATSession iSession, CATServletRequest iRequest)
        {
            String method = iRequest.getMethod();
            // The null check runs first so that a missing method falls through to requestGet
            // instead of throwing. CompareOrdinal is case-sensitive, so a method reported as
            // "post" also gets the HTML notice.
            if ((System.Object) method != null && String.CompareOrdinal(method, "POST") == 0)
                requestPost(iPathInfo, iSession, iRequest);
            else
                requestGet(iPathInfo, iSession, iRequest);
        }

        public override void requestGet(String iPathInfo, CATSession iSession, CATServletRequest iRequest)
        {
            // The content type is set before anything is written to the request output.
            iRequest.setContentType("text/html");
            iRequest.getOutput().write(StringImpl.getBytes("<html><head><title>CATSOAPServlet</title></head><body><h1>CATSOAPServlet</h1><p>HTTP GET not supported, HTTP POST must be used to contact service.</p></body></html>"));
        }
	}
}
