/*
 * Exposes a SOAP RPC web service whose working methods forward to one shared ServiceAdapter,
 * writing trace entries around most calls and logging any adapter exception as Critical before
 * rethrowing it. The adapter, logger and logger context are static: the first instance creates
 * them and every later request reuses them. Query paging lives in the ASP.NET session, where query
 * stores its search arguments and a page counter and queryNext reads them back and advances the
 * counter, so query must run first in a session. checkout fetches nothing itself and instead
 * returns name/value pairs that point the caller at the FilesViewer page. The operations in the
 * NotSupportedApis region throw NotSupportedException.
 */
using System;
using System.Xml.Serialization;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using JalvoVan.Std.MatrixIntegration.ServiceAdapter;
using JalvoVan.Std.MatrixIntegration.ServiceAdapter.MatrixTypes;



namespace JalvoVan.Std.MatrixIntegration.PriveZo
{
    /// <summary>
    /// With RequestElement routing the framework picks the method from the name of the first
    /// element in the SOAP body, which lets every method below declare an empty SOAPAction. The
    /// SoapInclude lines register these types with the encoded serializer so they can appear in
    /// messages whose declared types do not name them directly.
    /// </summary>
    [WebService(Namespace="http://mxff")]
    [WebServiceBindingAttribute(Name="FfMatrixServiceSoapBinding", Namespace="http://mxff")]
    [SoapRpcServiceAttribute(RoutingStyle=SoapServiceRoutingStyle.RequestElement)]
    [SoapInclude(typeof(mxffffNVPair))]
    [SoapInclude(typeof(mxffffString))]
    [SoapInclude(typeof(mxffffFile))]
    [SoapInclude(typeof(mxffffBusinessObject))]
    public class JalvoVanAdaplet : System.Web.Services.WebService
    {	
        // we use headerPrefix to add it to the http request headers. the viewer will be retrieve the headers if it sees the prefix
        public const string headerPrefix = "__HEADER__";

        // service adapter object, will be instantiated once and used for each new web service call
        private static JalvoVan.Std.MatrixIntegration.ServiceAdapter.ServiceAdapter m_serviceAdapter = null;
        /// <summary>
        /// Static like the adapter above, so every request logs through the same LoggerWrapper
        /// instance; WriteTrace and all the catch blocks go through it.
        /// </summary>
        private static JalvoVan.Std.Foundation.Logger.ILogger m_logger = null;
        /// <summary>
        /// Passed to the trace entries written by WriteTrace, query, abort and queryNext; the
        /// Critical entries in the catch blocks are logged without it.
        /// </summary>
        private static JalvoVan.Std.Foundation.Logger.Context m_loggerContext = null;

        /// <summary>
        /// Public constructor
        /// </summary>
        public JalvoVanAdaplet()
        {
            // ASMX builds a new instance of this class for each call, so this check makes only the
            // first construction create the shared objects. All three are assigned together inside
            // the same branch, so a non-null adapter is taken to mean the logger and context exist
            // as well.
            if (m_serviceAdapter == null)
            {
                m_serviceAdapter = new JalvoVan.Std.MatrixIntegration.ServiceAdapter.ServiceAdapter();
                m_logger = new JalvoVan.Std.MatrixIntegration.ServiceAdapter.LoggerWrapper();
                m_loggerContext = new JalvoVan.Std.Foundation.Logger.Context(@"JalvoVanAdaplet Web Service");
            }
        }


        // ***********************************************************************
        //
        // ADAPLET FUNCTIONS 
        //
        // ***********************************************************************

        /// <summary>
        /// Function description can be found at FF Studio Help
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [WebMethod(EnableSession=true)]
        [return: SoapElementAttribute("initReturn")]
        public string init([SoapElementAttribute("settings")] mxffffNVPair[] settings, [SoapElementAttribute("updateSchema")] bool updateSchema)
        {
            // The settings and updateSchema arguments are not written to the trace, since only the
            // message is passed.
            WriteTrace("init called", ""); 
                 
            // Starts empty but is replaced by Init's result on success; on failure the method
            // rethrows, so this initial value is never returned.
            string retVal = string.Empty;
            try
            {
                retVal = m_serviceAdapter.Init();
                WriteTrace("init exit", ""); 
            }
            catch (Exception ex)
            {
                // Only the exception message is logged here, and the bare throw rethrows the same
                // exception with its original stack trace, so the SOAP layer still reports the
                // failure to the caller. Most methods below repeat this log-then-rethrow pattern.
                m_logger.Log(JalvoVan.Std.Foundation.Logger.LogTypes.Critical, "Exception thrown on call to Init: " + ex.Message);
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Function description can be found at FF Studio Help
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://client.mxff")]
        [WebMethod(EnableSession=true)]
        public void prepare()
        {
        }
	
        /// <summary>
        /// Function description can be found at FF Studio Help
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [WebMethod(EnableSession=true)]
        public void start([SoapElementAttribute("update")] bool update)
        {
        }

        /// <summary>
        /// Function description can be found at FF Studio Help
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [WebMethod(EnableSession=true)]
        [return: SoapElementAttribute("queryReturn")]
        public mxffffBusinessObject[] query([SoapElementAttribute("user")] string user, [SoapElementAttribute("typePattern")] string typePattern, [SoapElementAttribute("namePattern")] string namePattern, [SoapElementAttribute("revPattern")] string revPattern, [SoapElementAttribute("ownerPattern")] string ownerPattern, [SoapElementAttribute("where")] string where, [SoapElementAttribute("expandType")] bool expandType, [SoapElementAttribute("limit")] int limit)
        {                        
            // The parameter string is built with string.Format before WriteTrace checks whether
            // trace logging is enabled, so this formatting runs even when nothing is written.
            WriteTrace("query called", string.Format("user: {0}, typePattern: {1},namePattern: {2}, revPattern: {3}, ownerPattern: {4}, @where: {5}, expandType: {6}, limit: {7}",
                user, typePattern, namePattern, revPattern, ownerPattern, where, expandType, limit));

            // save the parameters
            Session["user"] = user;  
            // Each key stored here is read back with a cast in queryNext, so a key renamed on one
            // side only breaks paging there.
            Session["typePattern"] = typePattern;
            Session["namePattern"] = namePattern;
            Session["revPattern"] = revPattern;
            Session["ownerPattern"] = ownerPattern;
            Session["where"] = where;
            Session["limit"] = limit;
            // Reset on every new query, so the first queryNext after it asks the adapter for page
            // 1 of the new search rather than continuing an older one.
            Session["currentPage"] = 1;
                  
            // Stays null if the adapter returns null, in which case the count entry below is
            // skipped and null is returned to the caller.
            mxffffBusinessObject[] queryResult = null;

            try
            {
                // Unlike queryNext, this first call also passes expandType.
                queryResult = m_serviceAdapter.query(user, typePattern, namePattern, revPattern, ownerPattern, where, expandType, limit);
            }
            catch (Exception ex)
            {
                m_logger.Log(JalvoVan.Std.Foundation.Logger.LogTypes.Critical, "Exception thrown on call to query: " + ex.Message);
                throw;
            }
            

            // write to trace
            if (queryResult != null) m_logger.Log(JalvoVan.Std.Foundation.Logger.LogTypes.Trace, "query of user {0} returned {1} results", m_loggerContext, user, queryResult.Length); 

            // Written only after a successful adapter call, because the catch block rethrows.
            WriteTrace("query exit", ""); 

            // Returns the adapter's array unchanged, including a null result.
            return queryResult;

        }                

        /// <summary>
        /// Function description can be found at FF Studio Help
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [WebMethod(EnableSession=true)]
        public void abort()
        {
            // abort has no try/catch, so an adapter exception propagates without a Critical entry,
            // and the trace line below is written only when abort returns normally.
            m_serviceAdapter.abort();        
            m_logger.Log(JalvoVan.Std.Foundation.Logger.LogTypes.Trace, "abort `", m_loggerContext); 
        }

        /// <summary>
        /// Function description can be found at FF Studio Help
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [WebMethod(EnableSession=true)]
        public void commit()
        {
            // Brackets the adapter commit with entry and exit traces like the other forwarding
            // methods.
            WriteTrace("commit called", ""); 
            
            try 
            {            
                // Any exception from commit is logged and rethrown below, so the exit trace is
                // skipped on failure.
                m_serviceAdapter.commit();
            } 
            catch (Exception ex) 
            {
                // Same log-then-rethrow pattern as init.
                m_logger.Log(JalvoVan.Std.Foundation.Logger.LogTypes.Critical, "Exception thrown on call to commit: " + ex.Message);
                throw;
            }
            
            // Reached only when commit returned without throwing.
            WriteTrace("commit exit", ""); 
        }
        
        /// <summary>
        /// Function description can be found at FF Studio Help
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [WebMethod(EnableSession=true)]
        [return: SoapElementAttribute("getBasicsReturn")]
        public mxffffBasics getBasics([SoapElementAttribute("user")] string user, [SoapElementAttribute("oid")] string oid)
        {                        
            // write to trace
            WriteTrace("getBasics called", string.Format("user: {0}, oid: {1}", user, oid));            

            // Reuses the adapter's list lookup by wrapping the single oid in an mxffffString and
            // then, below, in a one-element array.
            mxffffString objOid = new mxffffString();
            objOid.@string = oid;

            // Null until the adapter returns; a null result is handled by the check below.
            mxffffBasics[] basics = null;

            try 
            {
                // Sends exactly one oid, so at most the first returned element is used.
                basics = m_serviceAdapter.getBasicsList(user, new mxffffString[] {objOid});
            } 
            catch (Exception ex) 
            {
                // Logged and rethrown, so no partial result is returned.
                m_logger.Log(JalvoVan.Std.Foundation.Logger.LogTypes.Critical, "Exception thrown on call to getBasics: " + ex.Message);
                throw;
            }                

            // A null or empty array from the adapter falls through to return null; otherwise only
            // element 0 goes back to the caller.
            if (basics != null && basics.Length > 0)
            {
                // Returning here skips the exit trace below.
                return basics[0];
            }

            // Because the branch above returns first, this line runs only when no basics were
            // found.
            WriteTrace("getBasics exit", ""); 

            // Null tells the caller that the adapter returned no basics for this oid.
            return null;
        }

        /// <summary>
        /// Function description can be found at FF Studio Help
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [WebMethod(EnableSession=true)]
        [return: SoapElementAttribute("getAllAttributesReturn")]
        public mxffffNVPair[] getAllAttributes([SoapElementAttribute("user")] string user, [SoapElementAttribute("oid")] string oid)
        {                        
            // write to trace
            WriteTrace("getAllAttributes called", string.Format("user: {0}, oid: {1}", user, oid));            

            // Holds the adapter's pairs as returned; it stays null only if the adapter itself
            // returns null.
            mxffffNVPair[] response = null;

            try 
            {
                // Passes the oid as a plain string, unlike getBasics and getSingleAttribute, which
                // wrap it in mxffffString.
                response = m_serviceAdapter.getAllAttributes(user, oid);
            } 
            catch (Exception ex) 
            {
                m_logger.Log(JalvoVan.Std.Foundation.Logger.LogTypes.Critical, "Exception thrown on call to getAllAttributes: " + ex.Message);
                throw;
            }                
            
            // Written only when the adapter call succeeded.
            WriteTrace("getAllAttributes exit", ""); 

            return response;
        }
        
        /// <summary>
        /// Function description can be found at FF Studio Help
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [WebMethod(EnableSession=true)]
        [return: SoapElementAttribute("getBasicsListReturn")]
        public mxffffBasics[] getBasicsList([SoapElementAttribute("user")] string user, [SoapElementAttribute("oids")] mxffffString[] oids)
        {                        
            // write to trace
            WriteTrace("getBasicsList called", string.Format("user: {0}", user));            

            // Returned as the adapter gives it, with no filtering or reordering.
            mxffffBasics[] basicsList = null;

            try 
            {
                // The oids array is forwarded unchanged and is not written to the trace; only the
                // user is logged.
                basicsList = m_serviceAdapter.getBasicsList(user, oids);
            } 
            catch (Exception ex) 
            {
                m_logger.Log(JalvoVan.Std.Foundation.Logger.LogTypes.Critical, "Exception thrown on call to getBasicsList: " + ex.Message);
                throw;
            }                
            
            // Skipped when the adapter throws, since the catch block rethrows.
            WriteTrace("getBasicsList exit", ""); 

            return basicsList;
        }
        
        /// <summary>
        /// Function description can be found at FF Studio Help
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [WebMethod(EnableSession=true)]
        [return: SoapElementAttribute("getSingleAttributeReturn")]
        public string getSingleAttribute([SoapElementAttribute("user")] string user, [SoapElementAttribute("oid")] string oid, [SoapElementAttribute("attributeName")] string attributeName)
        {                       
            // write to trace
            WriteTrace("getSingleAttribute called", string.Format("user: {0}, oid: {1}, AttrType: {2}", user, oid, attributeName));            

            // The oid is wrapped in an mxffffString as in getBasics, but passed to the adapter as
            // one object rather than inside an array.
            mxffffString objOid = new mxffffString();
            objOid.@string = oid;

            // Replaced by the adapter's value on success; the rethrow on failure means this empty
            // default never reaches the return below.
            string value = string.Empty;

            try 
            {
                // The attribute name is forwarded unchanged to the adapter.
                value = m_serviceAdapter.getSingleAttribute(user, objOid, attributeName);
            } 
            catch (Exception ex) 
            {
                m_logger.Log(JalvoVan.Std.Foundation.Logger.LogTypes.Critical, "Exception thrown on call to getSingleAttribute: " + ex.Message);
                throw;
            }                
          
            WriteTrace("getSingleAttribute exit", ""); 

            // Null and empty string are both returned as null, so an attribute whose value is ""
            // reaches the caller the same as a missing one; for example, an adapter result of ""
            // returns null here.
            if (string.IsNullOrEmpty(value)) return null;
            return value;          
        }


        /// <summary>
        /// Function description can be found at FF Studio Help
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [WebMethod(EnableSession=true)]
        [return: SoapElementAttribute("getSingleAttributeListReturn")]
        public mxffffString[] getSingleAttributeList([SoapElementAttribute("user")] string user, [SoapElementAttribute("oids")] mxffffString[] oids, [SoapElementAttribute("attributeName")] string attributeName)
        {                                    
            // write to trace
            WriteTrace("getSingleAttributeList called", string.Format("user: {0}, AttrType: {1}", user, attributeName));            

            mxffffString[] retVal = null;

            try 
            {
                // Forwards the list of oids with the single attribute name and returns the
                // adapter's array unchanged.
                retVal = m_serviceAdapter.getSingleAttributeList(user, oids, attributeName);
            } 
            catch (Exception ex)
            {
                m_logger.Log(JalvoVan.Std.Foundation.Logger.LogTypes.Critical, "Exception thrown on call to getSingleAttributeList: " + ex.Message);
                throw;
            }
          
            WriteTrace("getSingleAttributeList exit", ""); 

            // return retVal
            return retVal;
        }

        /// <summary>
        /// Function description can be found at FF Studio Help
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [WebMethod(EnableSession=true)]
        [return: SoapElementAttribute("lookupTNRReturn")]
        public mxffffBusinessObject lookupTNR([SoapElementAttribute("user")] string user, [SoapElementAttribute("busType")] string busType, [SoapElementAttribute("name")] string name, [SoapElementAttribute("rev")] string rev)
        {                         
            WriteTrace("lookupTNR called", string.Format("user: {0}, Type: {1}, name: {2}, rev: {3}", user, busType, name, rev));            

            // Remains null if the adapter finds no object, and that null is returned as is.
            mxffffBusinessObject retVal = null;

            try 
            {
                // Looks up one business object by its type, name and revision for the given user.
                retVal = m_serviceAdapter.lookupTNR(user, busType, name, rev);
            } 
            catch(Exception ex)
            {
                m_logger.Log(JalvoVan.Std.Foundation.Logger.LogTypes.Critical, "Exception thrown on call to lookupTNR: " + ex.Message);
                throw;
            }
            
            WriteTrace("lookupTNR exit", ""); 

            // return retVal
            return retVal;

        }

        /// <summary>
        /// Function description can be found at FF Studio Help
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [WebMethod(EnableSession=true)]
        [return: SoapElementAttribute("queryNextReturn")]
        public mxffffBusinessObject[] queryNext()
        {             
            // Logs through the logger directly rather than WriteTrace, so this entry carries no
            // timestamp or parameter text.
            m_logger.Log(JalvoVan.Std.Foundation.Logger.LogTypes.Trace, "queryNext called", m_loggerContext);

            // get parameters
            string user = (string)Session["user"];
            // The string casts yield null for keys never stored in this session.
            string typePattern = (string)Session["typePattern"];
            string namePattern = (string)Session["namePattern"];
            string revPattern =(string) Session["revPattern"];
            string ownerPattern = (string)Session["ownerPattern"];
            string where = (string)Session["where"];
            // Unboxing a missing session value to int throws NullReferenceException, so queryNext
            // fails unless query has already run in the same session.
            int limit = (int)Session["limit"];
            int page = (int)Session["currentPage"];
        
            // Stays null if the adapter returns null for the requested page.
            mxffffBusinessObject[] queryResult = null;
          
            try 
            {
                // The page number comes from the session rather than the caller, so each call
                // continues the search stored by query.
                queryResult = m_serviceAdapter.queryNext(user, typePattern, namePattern, revPattern, ownerPattern, where, limit, page);
                // Advanced only after the adapter returns, so a failed call leaves the counter
                // unchanged and a retry asks for the same page. For example, after query the
                // counter is 1; the first queryNext sends page 1 and stores 2, and the second
                // sends 2 and stores 3.
                Session["currentPage"] = ++page;
            } 
            catch (Exception ex) 
            {
                // Same log-then-rethrow pattern as the other methods; the page counter has not
                // been advanced at this point.
                m_logger.Log(JalvoVan.Std.Foundation.Logger.LogTypes.Critical, "Exception thrown on call to queryNext: " + ex.Message);
                throw;
            }

            // return retVal
            return queryResult;
        }

        /// <summary>
        /// Function description can be found at FF Studio Help
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [WebMethod(EnableSession=true)]
        [return: SoapElementAttribute("getRelationshipsReturn")]
        public mxffffRelationship[] getRelationships([SoapElementAttribute("user")] string user, [SoapElementAttribute("oids")] mxffffString[] oids, [SoapElementAttribute("relType")] string relType, [SoapElementAttribute("fromTo")] bool fromTo)
        {
            // No arguments are written to this trace, unlike the other forwarding methods.
            WriteTrace("getRelationships called", "");

            mxffffRelationship[] retVal = null;

            try
            {
                // relType and fromTo are passed through unchanged; how fromTo selects the
                // direction is up to the adapter.
                retVal = m_serviceAdapter.getRelationships(user, oids, relType, fromTo);
            }
            catch (Exception ex)
            {
                m_logger.Log(JalvoVan.Std.Foundation.Logger.LogTypes.Critical, "Exception thrown on call to getRelationships: " + ex.Message);
                throw;
            }
          
            // Skipped when the adapter throws.
            WriteTrace("getRelationships exit", ""); 

            // return retVal
            return retVal;
        }

        /// <summary>
        /// Function description can be found at FF Studio Help
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [WebMethod(EnableSession=true)]
        [return: SoapElementAttribute("getFilesReturn")]
        public mxffffFile[] getFiles([SoapElementAttribute("user")] string user, [SoapElementAttribute("oid")] string oid)
        {
            // Logs user and oid on entry; this method writes no exit trace.
            WriteTrace("getFiles called", string.Format("user: {0}, oid: {1}", user, oid));

            mxffffFile[] files = null;

            try
            {
                // Calls the adapter's GetFiles, which takes a single oid.
                files = m_serviceAdapter.GetFiles(user, oid);
            }
            catch (Exception ex)
            {
                m_logger.Log(JalvoVan.Std.Foundation.Logger.LogTypes.Critical, "Exception thrown on call to getFiles: " + ex.Message);
                throw;
            }                

            // Returns the adapter's array unchanged, including null.
            return files;
        }
        
        /// <summary>
        /// Function description can be found at FF Studio Help
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [WebMethod(EnableSession=true)]
        [return: SoapElementAttribute("checkoutReturn")]
        public mxffffNVPair[] checkout([SoapElementAttribute("user")] string user, [SoapElementAttribute("oid")] string oid, [SoapElementAttribute("format")] string format, [SoapElementAttribute("fileName")] string fileName, [SoapElementAttribute("locationOverride")] string locationOverride, [SoapElementAttribute("lock")] bool @lock)
        {                          
            // checkout does not contact the adapter; it only builds the pairs the caller needs to
            // request the file from FilesViewer.aspx.
            WriteTrace("checkout called", string.Format("user: {0}, oid: {1}, fileName: {2}", user, oid, fileName));

            // Built from this server's machine name and the application's virtual path, so the
            // viewer address always points at FilesViewer.aspx inside this same application.
            string baseUri = @"http://" 
                + Server.MachineName 
                + HttpContext.Current.Request.ApplicationPath 
                + @"/FilesViewer.aspx";                                 

            // A list keeps the pairs in insertion order, which the returned array preserves.
            System.Collections.Generic.List<mxffffNVPair> retVal = new System.Collections.Generic.List<mxffffNVPair>();            
            
            // get the file name
            fileName = System.IO.Path.GetFileName(fileName);

            // The url pair is unprefixed, while the next three carry headerPrefix followed by
            // user, oid and fileName, the same names FilesViewer reads from the request headers,
            // so renaming one side breaks the download.
            retVal.Add(GetKVPair(@"url", baseUri));
            retVal.Add(GetKVPair(JalvoVanAdaplet.headerPrefix+"user", user));
            retVal.Add(GetKVPair(JalvoVanAdaplet.headerPrefix+"oid", oid));
            // fileName has already had any directory removed by Path.GetFileName, so an input of
            // "docs\report.txt" is sent as "report.txt".
            retVal.Add(GetKVPair(JalvoVanAdaplet.headerPrefix+"fileName", fileName));

            // Always four pairs, in the order url, user, oid, fileName.
            return retVal.ToArray();
        }                

         #region NotSupportedApis
            
        /// <summary>
        /// Each method in this region rejects the call with NotSupportedException; those marked
        /// WebMethod are still published as operations, so a caller gets a SOAP fault rather than
        /// an unknown-operation error.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [WebMethod(EnableSession=true)]
        [return: SoapElementAttribute("createCopyReturn")]
        public mxffffBusinessObject createCopy([SoapElementAttribute("user")] string user, [SoapElementAttribute("oid")] string oid, [SoapElementAttribute("name")] string name, [SoapElementAttribute("rev")] string rev)
        {
            // Thrown before any argument is read, so the arguments are never checked.
            throw new NotSupportedException("createCopy method not supported");
        }
        
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [WebMethod(EnableSession=true)]
        [return: SoapElementAttribute("connectReturn")]
        public mxffffRelationship connect([SoapElementAttribute("user")] string user, [SoapElementAttribute("relType")] string relType, [SoapElementAttribute("from")] string from, [SoapElementAttribute("to")] string to)
        {
             // Rejected before the relationship arguments are read.
             throw new NotSupportedException("connect method not supported");
        }
        
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [WebMethod(EnableSession=true)]
        public void setAttributes([SoapElementAttribute("user")] string user, [SoapElementAttribute("basics")] mxffffBasics basics)
        {
            // No attribute values are written; the call always fails.
            throw new NotSupportedException("setAttributes method not supported");
        }
            
            
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [WebMethod(EnableSession=true)]
        [return: SoapElementAttribute("createReturn")]
        public mxffffBusinessObject create([SoapElementAttribute("user")] string user, [SoapElementAttribute("busType")] string busType, [SoapElementAttribute("name")] string name, [SoapElementAttribute("rev")] string rev, [SoapElementAttribute("policy")] string policy)
        {
            // Object creation is rejected the same way as createCopy.
            throw new NotSupportedException("create method not supported");
        }
        
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [WebMethod(EnableSession=true)]
        public void remove([SoapElementAttribute("user")] string user, [SoapElementAttribute("oid")] string oid)
        {
             // Nothing is removed; the call always fails.
             throw new NotSupportedException("remove method not supported");
        }
        
        /// <summary>
        /// This method and the four below carry no WebMethod attribute, so ASMX does not publish
        /// them as service operations.
        /// </summary>
        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [return: SoapElementAttribute("preCheckinReturn")]
        public mxffffNVPair[] preCheckin([SoapElementAttribute("user")] string user, [SoapElementAttribute("store")] string store, [SoapElementAttribute("locationOverride")] string locationOverride)
		{
            // Thrown without a message, unlike the published methods above.
            throw new NotSupportedException();
		}

        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [return: SoapElementAttribute("removeFileReturn")]
        public bool removeFile([SoapElementAttribute("user")] string user, [SoapElementAttribute("oid")] string oid, [SoapElementAttribute("fileName")] string fileName)
		{
            // Same as preCheckin: not published and throws without a message.
            throw new NotSupportedException();
		}

        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        [return: SoapElementAttribute("checkinStartReturn")]
        public mxffffNVPair[] checkinStart([SoapElementAttribute("user")] string user, [SoapElementAttribute("oid")] string oid, [SoapElementAttribute("store")] string store, [SoapElementAttribute("locationOverride")] string locationOverride, [SoapElementAttribute("format")] string format, [SoapElementAttribute("file")] string file, [SoapElementAttribute("append")] bool append)
		{
            // Not published, and throws before any argument is used.
            throw new NotSupportedException();
		}

        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        public void checkinEnd([SoapElementAttribute("user")] string user, [SoapElementAttribute("oid")] string oid, [SoapElementAttribute("store")] string store, [SoapElementAttribute("format")] string format, [SoapElementAttribute("fileName")] string fileName, [SoapElementAttribute("size")] long size, [SoapElementAttribute("append")] bool append, [SoapElementAttribute("response")] string response)
		{
            // Like checkinStart, it throws on every call.
            throw new NotSupportedException();
		}

        [SoapRpcMethodAttribute("", RequestNamespace="http://mxff", ResponseNamespace="http://mxff")]
        public void checkin([SoapElementAttribute("user")] string user, [SoapElementAttribute("oid")] string oid, [SoapElementAttribute("store")] string store, [SoapElementAttribute("format")] string format, [SoapElementAttribute("fileName")] string fileName, [SoapElementAttribute("append")] bool append, [SoapElementAttribute("response")] string response)
		{
            // The last of the unpublished checkin methods, which also always throws.
            throw new NotSupportedException();
		}
        #endregion
                
        /// <summary>
        /// Combines the message, the current local time and the parameter text into one Trace entry
        /// tagged with the shared context.
        /// </summary>
        private void WriteTrace(string message, string parameters)
        {
            // The check skips the timestamp and final formatting when trace logging is off, though
            // callers have already built their parameter strings.
            if (m_logger.IsLoggingEnabled(JalvoVan.Std.Foundation.Logger.LogTypes.Trace))
            {                
                // The "G" format writes the local date and long time in the current culture's
                // pattern.
                string logMessage = string.Format(@"message: {0} - Time: {1}. Parameters: {2}", 
                    message, DateTime.Now.ToString("G"), parameters);

                m_logger.Log(JalvoVan.Std.Foundation.Logger.LogTypes.Trace, logMessage, m_loggerContext);                 
            }
        }


        /// <summary>
        /// Creates one mxffffNVPair from a name and a value; checkout uses it to build its four
        /// result pairs.
        /// </summary>
        private mxffffNVPair GetKVPair(string key, string value)
        {
            mxffffNVPair retVal = new mxffffNVPair();
            retVal.name = key;
            retVal.value = value;

            return retVal;
        }
   }
}
