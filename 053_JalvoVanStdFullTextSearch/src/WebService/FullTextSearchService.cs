/*
 * Wraps a SOAP web service that has one Search operation, offered both as a blocking call and as a
 * Begin/End asynchronous pair. The constructor sets the endpoint URL from configuration. Each call
 * passes the machine, catalog and query to the inherited SOAP invoke methods and reads the single
 * string result from the first slot of the returned array.
 */
namespace JalvoVan.Std.FullTextSearch.WebService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FullTextSearchServiceSoap", Namespace="http://www.jalvovan.com/dev/ns/fulltextsearch")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class FullTextSearchService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public FullTextSearchService() {
            // The endpoint of this machine's setting (serviceUrl of jalvovan.std.fullTextSearch.config),
            // else the default; Search in the client sets its host before every call.
            string url = JalvoVan.Std.SystemConfiguration.Service.Client.Configuration.Create()["jalvovan.std.fullTextSearch.config", "serviceUrl"] as string;
            // A missing setting and an empty setting both fall back to the built-in localhost
            // address, so Url always ends up non-empty.
            this.Url = (url == null || url.Length == 0) ? "http://localhost/SmartFTS-1.0/FullTextSearchService.asmx" : url;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jalvovan.com/dev/ns/fulltextsearch#CreateUserSession", RequestNamespace="http://www.jalvovan.com/dev/ns/fulltextsearch", ResponseNamespace="http://www.jalvovan.com/dev/ns/fulltextsearch", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Search(string machineName, string catalogName, string query) {
            // The arguments go in this fixed order, which is the parameter order the remote
            // operation receives.
            object[] results = this.Invoke("Search", new object[] {
                        machineName,
                        catalogName,
                        query});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginSearch(string machineName, string catalogName, string query, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Search", new object[] {
                        machineName,
                        catalogName,
                        query}, callback, asyncState);
        }
        
        /// <summary>
        /// Expects the IAsyncResult that BeginSearch returned, and reads the result the same way
        /// Search does.
        /// </summary>
        public string EndSearch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
