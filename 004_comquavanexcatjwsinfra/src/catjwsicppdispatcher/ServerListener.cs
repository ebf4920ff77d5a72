using System;
using System.Runtime.InteropServices;
using com.quavanex.catjsystem;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
	public partial class ServerListener : java.lang.Runnable
	{
	    private static CATTrace trace = CATTrace.getTrace("CppDispatcher");

		/// <summary>
		/// Static method that creates the Server Listener.
		/// </summary>
		public static void  bind(String host, int port, String ssoToken)
		{
			if (ssoToken != null && ssoToken.Length > 0)
			{
				// The credential is set before the listener thread starts, so the thread runs with
				// it.
				SSOUtilities.setAuthenticationCredential(ssoToken);
			}
			bool trace_active = trace.isActivated();
			if (trace_active)
			{
				trace.println("-> ServerListener.bind(" + host + ", " + port + ")");
			}
			if (_messageLoopThread != null)
				throw new java.lang.IllegalStateException("A ServerListener is already running");
			ServerListener mSockServer = new ServerListener(host, port);
			_alive = true;
			_messageLoopThread = new java.lang.Thread(mSockServer);
			_messageLoopThread.start();
			if (trace_active)
			{
				trace.println("<- ServerListener.bind(" + host + ", " + port + ")");
			}
		}
    
		/// <summary>
		/// Static method that terminates the initially created Server Listener 
		/// in the 'bind' function.
		/// </summary>
		public static void  shutdown()
		{
			bool trace_active = trace.isActivated();
			if (trace_active)
			{
				trace.println("-> ServerListener.shutdown()");
			}
			if (!_alive)
				throw new java.lang.IllegalStateException("No ServerListener running");
			_alive = false;
			try
			{
				// Blocks until the loop thread sees _alive false.
				_messageLoopThread.join();
			}
			catch (java.lang.InterruptedException ex)
			{
				if (trace.isActivated())
					trace.printStackTrace(ex);
			}
			if (trace_active)
			{
				trace.println("<- ServerListener.shutdown()");
			}
		}

		/// <summary>
		/// Static method that returns if the ServerListener is still alive.
		/// </summary>
		public static bool isAlive()
		{
			return _alive;
		}
    
		// Static access put or kill
		private static java.lang.Thread _messageLoopThread;
		private static bool _alive;

		private int _port;
		private String _host;
		private CppSoapEngine _engine;

		private CATSession _theSession;

		[DllImport("CATJWSApiCppCom.dll", EntryPoint="reRegisterStubFactory")]
		private static extern void reRegisterStubFactory();
		
		/// <summary>
		/// +++ Creation of the Server (and of the engine at same time)
		/// </summary>
		private ServerListener(String host, int port)
		{
			_host = host;
			_port = port;

			// Create the CppSOAPEngine
			_engine = new CppSoapEngine();

			// Keeps the session of the binding thread, since the listener runs on a different
			// thread.
			_theSession = CATSession.getCurrentSession();
    	
		}
		public virtual System.Object MemberwiseClone()
		{
			object tempObject;
			tempObject = base.MemberwiseClone();
			ObjectImpl.clone(this);
			return tempObject;
		}
	}
}
