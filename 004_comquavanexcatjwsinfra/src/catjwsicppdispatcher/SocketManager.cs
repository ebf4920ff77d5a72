/*
 * Thread subclass that holds a TCP listener and a stack of remote connections waiting to be
 * served.
 */
using System.Collections;
using System.Net;
using System.Net.Sockets;

using com.quavanex.catjsystem.catjsymonitor;

namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
    public partial class SocketManager : java.lang.Thread
    {
        private static CATIMonitor mon = CATMonitorFactory.getInstance().getMonitor( "JWS" );

        private TcpListener serverSocket;
        private java.util.Stack waitingQueue;

        public SocketManager()
        {
          // The constructor does not assign serverSocket, so getPort throws until the listener has
          // been set.
          waitingQueue = new java.util.Stack();
        }


        public virtual int getPort()
        {
             return ( ( IPEndPoint )( this.serverSocket.LocalEndpoint ) ).Port;
        }


        public virtual void addWaitingConnection( IRemoteConnection connection )
        {
            // Inserting at index 0 keeps the newest waiting connection first.
            waitingQueue.insertElementAt(connection, 0);
        }


        public virtual void removeWaitingConnection( IRemoteConnection connection )
        {
            // Removes only the first element equal to the given connection, and does nothing if
            // none is found.
            waitingQueue.removeElement(connection);
        }
    }
}
