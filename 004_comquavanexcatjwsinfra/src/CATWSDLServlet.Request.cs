/*
 * Sets the session's HTTP.Server and HTTP.ContextPath before generating, so the WSDL can name this
 * server's root, then writes the document as UTF-8. Any exception while building it is traced and
 * answered with a bare 404 instead of a partial document.
 */
namespace com.quavanex.catjwsinfra
{
    using CATServletRequest = com.quavanex.catjsystem.CATServletRequest;
    using CATSession = com.quavanex.catjsystem.CATSession;

    // The WSDL servlet's answer: wsdl?service=<id> (':' written %3A) gives the WSDL implementation
    // document of the service; an unknown or internal service gives 404.
    public partial class CATWSDLServlet
    {
        public override void request(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
        {
            CATSOAPServlet.setServerProperties(iSession, iRequest);
            string serviceId = iRequest.getParameter("service");
            java.lang.StringBuffer wsdl;
            try
            {
                // When the request has no service parameter, null goes to the generator undecoded.
                wsdl = generateWsdlImplementationDocument(serviceId == null ? null : decodeId(serviceId));
            }
            catch (System.Exception e)
            {
                TraceUtils.traceException(_trace, e);
                iRequest.sendError(404);
                return;
            }
            iRequest.setContentType("text/xml; charset=utf-8");
            // The UTF-8 bytes match the charset announced above. BlockCopy moves them unchanged
            // into the sbyte[] that the servlet output takes, so bytes above 127 keep their bits
            // as negative values.
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(wsdl.ToString());
            sbyte[] document = new sbyte[bytes.Length];
            System.Buffer.BlockCopy(bytes, 0, document, 0, bytes.Length);
            iRequest.getOutput().write(document);
        }
    }
}
