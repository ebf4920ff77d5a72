/*
 * Checks that the full-text search client sends its SOAP request to a fixed port and path on the
 * host taken from the server setting. An HttpListener served by a worker thread takes one request,
 * records its path, SOAPAction header and body, and answers with an envelope whose result is
 * escaped XML. The main thread calls Search, waits up to 30 seconds for the worker, and then
 * checks both the decoded result and the captured request.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Enterprise.Tests.Part217;
using JalvoVan.Std.FullTextSearch.Service.Client;
using Xunit;

namespace Enterprise.Tests.Part053
{
    public class FullTextSearchTests
    {
        [Fact]
        public void TheSearchReachesTheServiceAddressOfTheSetting()
        {
            WebApplication.UseItsSettings();
            HttpListener service = new HttpListener();
            service.Prefixes.Add("http://127.0.0.1:8091/SmartFTS-1.0/");
            service.Start();
            // Set by the worker thread and read by the main thread only after Join.
            string request = null;
            Thread thread = new Thread(delegate ()
            {
                HttpListenerContext c = service.GetContext();
                request = c.Request.Url.AbsolutePath + " " + c.Request.Headers["SOAPAction"] + " " + new StreamReader(c.Request.InputStream).ReadToEnd();
                // The SearchResult text is escaped, so the client is expected to return the
                // unescaped string <results count="1"/>.
                byte[] body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                    "<SearchResponse xmlns=\"http://www.jalvovan.com/dev/ns/fulltextsearch\"><SearchResult>&lt;results count=\"1\"/&gt;</SearchResult></SearchResponse></soap:Body></soap:Envelope>");
                c.Response.ContentType = "text/xml; charset=utf-8";
                c.Response.OutputStream.Write(body, 0, body.Length);
                c.Response.Close();
            });
            thread.Start();
            try
            {
                // A server given as a URL chooses only the host.
                string result = new FullTextSearchClient().Search("http://127.0.0.1/other/path", "machine1", "catalog1", "gear AND box");
                thread.Join(30000);

                Assert.Equal("<results count=\"1\"/>", result);
                Assert.StartsWith("/SmartFTS-1.0/FullTextSearchService.asmx \"http://www.jalvovan.com/dev/ns/fulltextsearch#CreateUserSession\"", request);
                Assert.Contains("<catalogName>catalog1</catalogName>", request);
                Assert.Contains("<query>gear AND box</query>", request);
            }
            finally
            {
                service.Close();
            }
            // A null catalog name must raise ArgumentNullException. The listener is already closed
            // at this point, so this check needs no reachable service.
            Assert.Throws<ArgumentNullException>(() => new FullTextSearchClient().Search("127.0.0.1", "machine1", null, "q"));
        }
    }
}
