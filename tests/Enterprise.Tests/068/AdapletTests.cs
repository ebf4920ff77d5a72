/*
 * Drives the web application's SOAP adaplet and its file viewer in-process through
 * WebApplication.Send. Call wraps a body in a SOAP 1.1 envelope and posts it. LookupTnr builds one
 * lookupTNR request for a fixed document name and revision, so only the user differs between
 * calls.
 */
using System.Text;
using Enterprise.Tests.Part217;
using Xunit;

namespace Enterprise.Tests.Part068
{
    public class AdapletTests
    {
        private static string Call(string body)
        {
            int status;
            // The envelope declares the xsi and xsd prefixes because the bodies type each
            // parameter with xsi:type. The HTTP status is read but not checked.
            string envelope = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\""
                + " xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>" + body + "</soap:Body></soap:Envelope>";
            return WebApplication.Send("POST", "/JalvoVanAdaplet.asmx", new[] { "SOAPAction", "\"\"" }, Encoding.UTF8.GetBytes(envelope), "text/xml; charset=utf-8", out status);
        }

        private static string LookupTnr(string user)
        {
            return Call("<q1:lookupTNR xmlns:q1=\"http://mxff\"><user xsi:type=\"xsd:string\">" + user + "</user><busType xsi:type=\"xsd:string\">type_Document</busType>"
                + "<name xsi:type=\"xsd:string\">Wing rib</name><rev xsi:type=\"xsd:string\">A</rev></q1:lookupTNR>");
        }

        /// <summary>The application's sample settings: the adaplet signs in to database PLM and gives the mapped Matrix user its PLM user's objects and files.</summary>
        [Fact]
        public void TheApplicationsAdapletServesAMappedUserAndRefusesAnUnknownOne()
        {
            Assert.Contains("type_Document", Call("<q1:init xmlns:q1=\"http://mxff\"><updateSchema xsi:type=\"xsd:boolean\">false</updateSchema></q1:init>"));
            // The same lookup returns an object id for the mapped user and a not-recognized
            // message for a user the settings don't map.
            Assert.Contains("<oid xsi:type=\"xsd:string\">20|2</oid>", LookupTnr("Designer Matrix"));
            Assert.Contains("User Ben Matrix not recognized", LookupTnr("Ben Matrix"));
            int status;
            Assert.StartsWith("CATIA V5 part \"Wing rib\"", WebApplication.Send("GET", "/FilesViewer.aspx",
                new[] { "user", "Designer Matrix", "oid", "21|5", "fileName", "WingRib.CATPart" }, null, null, out status));
        }
    }
}
