namespace JalvoVan.Std.MatrixIntegration.PriveZo
{
    public class FilesViewer : System.Web.UI.Page
    {
        private JalvoVan.Std.Foundation.Logger.ILogger m_logger = new JalvoVan.Std.Foundation.Logger.LoggerEx();

        private string m_user = null;
        private string m_oid = null;
        private string m_fileName = null;

        protected System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// Handle page load event
        /// </summary>
        /// <param name="sender">source object</param>
        /// <param name="e">event arguments</param>
        public void Page_Load(object sender, System.EventArgs e)
        {
            ViewFile();
        }

        /// <summary>
        /// This function dowloads the file and shows its content
        /// </summary>
        private void ViewFile()
        {
            // This check also fills m_user, m_oid and m_fileName, so it must run before the trace
            // line and before RetrieveFile uses them.
            string missingHeader = CheckRequestHeaders(Request.Headers);
            if (missingHeader.Length > 0)
            {
                string errorMessage = "Files Viewer- " + missingHeader + " header not sent in request";
                m_logger.Log(JalvoVan.Std.Foundation.Logger.LogTypes.Trace, errorMessage);
                throw new System.ArgumentException(errorMessage);
            }
            m_logger.Log(JalvoVan.Std.Foundation.Logger.LogTypes.Trace, 
                string.Format("Files Viewer called. User: {0}, Oid: {1}, File Name: {2}", m_user, m_oid, m_fileName));

            JalvoVan.Std.MatrixIntegration.ServiceAdapter.ServiceAdapter service = new JalvoVan.Std.MatrixIntegration.ServiceAdapter.ServiceAdapter(); 
            string filePath = service.RetrieveFile(m_user, m_oid, m_fileName);
            // An empty path from RetrieveFile skips all the response setup, so the page renders
            // its own markup instead of file content.
            if (filePath.Length > 0)
            {
                // clean current content from buffer
                Response.Clear();

                // set default content type
                Response.ContentType = "text/plain; name=\"" + Server.UrlEncode(m_fileName) + "\""; 
                 
                // set default content-disposition header value
                Response.AddHeader("content-disposition", string.Format("inline; filename=\"{0}\"", Server.UrlEncode(m_fileName)));

                SendResponseStream(filePath);
            }
            
        }

        /// <summary>
        /// This function sends the requested file to the client
        /// </summary>
        /// <param name="filePath">path of the file to send</param>
        private void SendResponseStream(string filePath)
        {	    
            System.IO.FileStream inputStream = null;
            int sizeOfBuffer = 4096;
            int bytesRead = 0;

            try
            {
                // open requested file
                inputStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                // Reads 4096 bytes at a time. A 10,000-byte file goes out as 4096, 4096 and 1808
                // bytes, and the read that returns 0 ends the loop. A client that disconnects
                // stops it early.
                do
                {
                    // reset buffer
                    byte[] buffer = new byte[sizeOfBuffer];

                    // read next block
                    bytesRead = inputStream.Read(buffer, 0, sizeOfBuffer);

                    // send data to client        
                    if (Response.IsClientConnected && bytesRead > 0) 
                    {
                        // continue transmitting the file
                        Response.OutputStream.Write(buffer, 0, bytesRead);	 
                    }
                    else
                        break;
                } while (true);
            }
            
            finally
            {
                // Closing in finally releases the file even when a read or write throws. The flush
                // and end below are then skipped because the exception propagates.
                if (null != inputStream)
                {
                    inputStream.Close();
                }		    
            }		   

            Response.Flush();			
            // Response.End raises ThreadAbortException to stop the request, so nothing after it
            // runs and the page markup is not appended to the file bytes.
            Response.End();	
        }

        /// <summary>
        /// This function gets the needed headers from the http request
        /// </summary>
        /// <param name="headers">http request headers</param>
        private string CheckRequestHeaders(System.Collections.Specialized.NameValueCollection headers)
        {
            string missingHeader = string.Empty;

            // get user
            m_user = headers["user"];
            if (m_user == null || string.IsNullOrEmpty(m_user))
            {
                missingHeader = "user";
            }

            // get object id
            m_oid = headers["oid"];
            if (m_oid == null || string.IsNullOrEmpty(m_oid))
            {
                missingHeader = "oid";
            }

            // get file name
            m_fileName = headers["fileName"];
            if (m_fileName == null || string.IsNullOrEmpty(m_fileName))
            {
                missingHeader = "fileName";
            }

            // When several headers are missing only the last one checked is reported, so a request
            // lacking all three names fileName. An empty result means user, oid and fileName were
            // all present and non-empty.
            return missingHeader;
        }
    }
}
