/*
 * Starts one C++ server for this connection and waits for that server to call back. init registers
 * the connection with the SocketManager, which hands the next accepted socket to the oldest
 * waiting connection. init then asks the host to start a server with the callback host, port,
 * token and connection name, and waits up to maxTimeToWait milliseconds for setSocket. close marks
 * the connection dead and releases its socket and its session listener.
 */
namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
    using com.ms.vjsharp.lang;
    using com.quavanex.catjsystem.catjsymonitor;

    // The remote connection's start and end: a C++ server is started through the mapped host's
    // server manager with the address to call back on, and the connection waits for its socket.
    public partial class RemoteConnection
    {
        public virtual bool init(SocketManager mngr, string hostName, int port, string ssoToken, int maxTimeToWait)
        {
            // Locked on the type, so each connection gets a distinct number across all instances.
            lock (typeof(RemoteConnection))
                _curname = "RemoteConnection" + (++_connectionNumber);
            // Registered before the server is started, so a callback cannot arrive before the
            // connection is waiting.
            mngr.addWaitingConnection(this);
            string[] parms = new string[] { ServerManagerClient.AS_HOST_OPTION, hostName, ServerManagerClient.AS_PORT_OPTION, port.ToString(), ServerManagerClient.AS_TOKEN_OPTION, ssoToken ?? "", ServerManagerClient.AS_CONNECTION_OPTION, _curname };
            // Without a host no server is started, there is no wait, and init returns false.
            _serverId = _host == null ? null : _host.startServer(_clientId, parms);
            if (_serverId != null)
            {
                lock (this)
                {
                    // _socket is checked under the lock before waiting, so a socket handed over
                    // before the wait is not missed.
                    if (_socket == null)
                        System.Threading.Monitor.Wait(this, maxTimeToWait);
                }
            }
            // Always removed, whether or not a socket arrived.
            mngr.removeWaitingConnection(this);
            if (_socket == null)
            {
                if (_monitor.isTracing(1))
                    _monitor.traceText("RemoteConnection.init: no server called back");
                return false;
            }
            _input = _socket.getInputStream();
            _output = _socket.getOutputStream();
            _endServiceTime = java.lang.System.currentTimeMillis();
            return true;
        }

        public virtual void close()
        {
            _isDead = true;
            if (_socket != null)
                _socket.close();
            if (_session != null)
                _session.removeSessionListener(this);
        }

        static RemoteConnection()
        {
            _monitor = CATMonitorFactory.getInstance().getMonitor("JWS");
        }
    }
}
