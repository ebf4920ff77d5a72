namespace com.quavanex.catjwsinfra
{
    /// <summary>
    /// Abstraction of a Web Service request. The purpose of this interface is to
    /// facilitate the portability of Web Service transports between J2EE and
    /// CATIA V6 dispatcher server implementations.
    /// </summary>
    public interface IWsRequest
    {
        /// <summary>
        /// Gets this request content type in the standard MIME format.
        /// </summary>
        /// <value>The content of the type.</value>
        string getContentType();

        /// <summary>
        /// Gets this request content length in bytes.
        /// </summary>
        /// <value>The length of the content.</value>
        int getContentLength();

        /// <summary>
        /// Gets the requested URI.
        /// </summary>
        /// <value>The URI request.</value>
        string getRequestURI();

        /// <summary>
        /// Sets this request content type in the standard MIME format.
        /// </summary>
        /// <param name="iContentType">contentType the content type</param>
        void setContentType(string iContentType);

        /// <summary>
        /// Sets this request content length.
        /// </summary>
        /// <param name="iContentLength">the content length of this request in bytes.</param>
        void setContentLength(int iContentLength);

        /// <summary>
        /// Retrieves the stream to receive request text from the client from this request.
        /// </summary>
        /// <returns></returns>
        java.io.InputStream getInput();

        /// <summary>
        /// Retrieves the stream to send response text to the client from this request.
        /// </summary>
        /// <returns></returns>
        java.io.OutputStream getOutput();

        /// <summary>
        /// Sends a specific status to the client.
        /// </summary>
        /// <param name="iStatus">Code status to be sent back to the client.</param>
        void sendError(int iStatus);
    }
}
