using System.Net;
using System.Net.Sockets;
namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
    // The socket manager's listening half: the C++ servers started for the waiting remote
    // connections call back on its port, and each accepted socket goes to the oldest waiting one.
    public partial class SocketManager
    {
        private java.net.ServerSocket _acceptor;

        /// <summary>Opens the listening port (any free one) and starts accepting.</summary>
        public virtual bool init()
        {
            try
            {
                // The J# ServerSocket tells no local port, so the free port is found by a listener first.
                serverSocket = new TcpListener(IPAddress.Any, 0);
                serverSocket.Start();
                int port = getPort();
                serverSocket.Stop();
                _acceptor = new java.net.ServerSocket(port);
            }
            catch (System.Exception e)
            {
                if (mon.isTracing(1))
                    mon.traceException("SocketManager.init", e);
                return false;
            }
            setDaemon(true);
            start();
            return true;
        }

        public override void run()
        {
            while (true)
            {
                java.net.Socket socket;
                try
                {
                    socket = _acceptor.accept();
                }
                catch (System.Exception)
                {
                    return;
                }
                IRemoteConnection connection = null;
                lock (waitingQueue)
                    if (!waitingQueue.isEmpty())
                        connection = (IRemoteConnection)waitingQueue.pop();
                if (connection != null)
                    connection.setSocket(socket);
                else
                    socket.close();
            }
        }
    }
}
