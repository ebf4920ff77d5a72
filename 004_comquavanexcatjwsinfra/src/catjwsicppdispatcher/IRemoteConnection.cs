using System;

namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
    /// <summary>
    /// Contract for one dispatcher connection, used in this order: isFree stays true until mapHost
    /// is tried, then init opens the socket to hostName and port within maxTimeToWait milliseconds
    /// and closes it itself on failure, returning false. Each web service call is bracketed by
    /// beginService and endService; those pairs feed getNumberOfTransactions and
    /// getMeanServiceTime, which reports 0 until one call has finished. The stream getters are only
    /// meaningful once a socket is set.
    /// </summary>
    public interface IRemoteConnection
    {
        /// <summary>
        /// Called when web service is executed.
        /// </summary>
        void beginService();

        /// <summary>
        /// Called when web service execution is finished.
        /// </summary>
        void endService();

        /// <summary>
        /// Gets mean service time.
        /// </summary>
        /// <returns>mean service time or 0 if no service execution have been made.</returns>
        long getMeanServiceTime();

        /// <summary>
        /// Gets the number of transactions performed with this remote binding or transaction.
        /// </summary>
        /// <returns>number of transactions</returns>
        int getNumberOfTransactions();

        /// <summary>
        /// Gets the name/value of the parameter.
        /// </summary>
        /// <returns>the name.</returns>
        String getName();

        /// <summary>
        /// Check if a connection is available. If the connection is not connected to a remote host
        /// true is returned. If the connection has been tried to be mapped to an host false is returned.
        /// </summary>
        bool isFree();

        /// <summary>
        /// Set the socket associated to the instance
        /// </summary>
        /// <param name="socket">the new socket</param>
        void setSocket( java.net.Socket socket );

        /// <summary>
        /// Initializes the socket connection and closes if an error occurs.
        /// </summary>
        /// <param name="mngr">The the socket manager.</param>
        /// <param name="hostName">Name of the socket host.</param>
        /// <param name="port">Port number of the socket connection.</param>
        /// <param name="ssoToken">The single sign-on token.</param>
        /// <param name="maxTimeToWait">Maximal waiting time in milliseconds.</param>
        /// <returns>true if successful, otherwise false</returns>
        bool init( SocketManager mngr , String hostName , int port , String ssoToken , int maxTimeToWait );

        /// <summary>
        /// Return the input stream
        /// </summary>
        /// <returns>stream input stream</returns>
        java.io.InputStream getInputStream();

        /// <summary>
        /// Return the output stream
        /// </summary>
        /// <returns>stream output stream</returns>
        java.io.OutputStream getOuputStream();

        /// <summary>
        /// Close the connection.
        /// </summary>
        void close();

        /// <summary>
        /// Map connection to the passed in host/port
        /// </summary>
        /// <param name="host">the host</param>
        /// <returns>true if successful, otherwise false</returns>
        bool mapHost( RemoteHost host );

        /// <summary>
        /// Set the SSO for the connection
        /// </summary>
        /// <param name="ssokey">the sso key</param>
        void setSSOKey( SSOKey ssokey );

        /// <summary>
        /// Get host associated to the instance
        /// </summary>
        /// <returns>the mapped host</returns>
        RemoteHost getMappedHost();
    }
}
