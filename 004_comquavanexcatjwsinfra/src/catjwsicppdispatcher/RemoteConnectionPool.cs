/*
 * Keeps one remote connection per SSOKey and gives it to one caller at a time. A caller that finds
 * no connection starts a RemoteConnectionPoolElement thread. That thread asks the factory for a
 * connection, initializes it against the host and SocketManager port set by init, and stores it
 * through putRemoteConnection. Meanwhile the caller waits on a RemoteConnectionWaiting until it is
 * notified or its alarm fires. putRemoteConnection both returns a connection after use and
 * publishes a new one, then wakes the waiters so they read the table again. init and
 * setAppliParameters must run before getRemoteConnection, because the opening thread reads the
 * factory, socket manager and per-application limits.
 */
using System;
using cByte = System.Byte;
using com.ms.vjsharp.lang;

using com.quavanex.catjsystem;
namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
	public partial class RemoteConnectionPool
	{
		/// <summary>
		/// Returns false when the SocketManager fails to initialize, and the host and port stay
		/// unset. The port comes from that manager, not from the arguments, and lastVal becomes the
		/// host name handed to each new connection.
		/// </summary>
		virtual public bool init(IRemoteConnectionFactory factory, String lastVal, int poolSize)
		{
			if (_trace.isActivated())
				_trace.println(" Remoteconnectionpool Init + lastval = " + lastVal);
			this._factory = factory;
			this._poolSize = poolSize;
			_mngr = new SocketManager();
			if (!_mngr.init())
				return false;
			this._hostName = lastVal;
			this._port = _mngr.getPort() ;
			return true;
		}

		/// <summary>
		/// Under the pool lock, marks the pool closed so that connections returned later are closed
		/// instead of stored, then closes and forgets each stored connection.
		/// </summary>
		virtual public void  close()
		{
			lock (this)
			{
				_bClosed = true;
				java.util.Enumeration connectionsIter = _ssokeyToConnection.elements();
				while (connectionsIter.hasMoreElements())
				{
					IRemoteConnection remoteConnection = (IRemoteConnection) connectionsIter.nextElement();
					if (_trace.isActivated())
						_trace.println(remoteConnection.getName() + " treated requests " + remoteConnection.getNumberOfTransactions() + " mean time " + remoteConnection.getMeanServiceTime());
					remoteConnection.close();
				}
				_ssokeyToConnection.clear();
			}
		}

		/// <summary>
		/// Loops until it can return. A free stored connection is reserved with beginService, and a
		/// busy one yields null. When no connection exists, the caller queues a waiter and blocks.
		/// A notified waiter loops back and reads the table again; a timed-out one removes itself
		/// and returns null. For example, with maxTime 5000 and the opening thread storing after
		/// 2000, the caller wakes at 2000 and gets the connection, because putRemoteConnection has
		/// already called endService.
		/// </summary>
		private IRemoteConnection getRemoteConnection(SSOKey key, int maxTime)
		{
			if (_trace.isActivated())
				_trace.println("getRemoteConnection SSOKey " + key + " maxTimeToWait " + maxTime);

			for (;;)
			{
				RemoteConnectionPool.RemoteConnectionWaiting waiting = null;
				lock (this)
				{
					IRemoteConnection connection = (IRemoteConnection) _ssokeyToConnection.get(key);
					if (connection != null)
					{
						if (!connection.isFree())
						{
							return null;
						}
						else
						{
							if (_trace.isActivated())
								_trace.println("connection " + connection.getName() + " is free -> BeginService");

							connection.beginService();
							return connection;
						}
					}
					else
					{
						if (_trace.isActivated())
							_trace.println("create a new RemoteConnectionWaiting");

						waiting = new RemoteConnectionPool.RemoteConnectionWaiting(this, maxTime);
						_waitingQueue.insertElementAt(waiting, 0);

						if (_trace.isActivated())
							_trace.println("after insert, waiting queue length = " + _waitingQueue.size());
					}
				}

				// Blocks outside the pool lock so putRemoteConnection can take the lock and wake
				// this waiter.
				waiting.waitEvent();

				if (waiting.hasTimedOut())
				{
					if (_trace.isActivated())
						_trace.println("the waiting connection has timed out: remove it from the queue");

					_waitingQueue.removeElement(waiting);

					if (_trace.isActivated())
						_trace.println("after remove, waiting queue length" + _waitingQueue.size());
					return null;
				}
			}
		}

		/// <summary>
		/// Serves both to hand a connection back after use and to let the opening thread publish a
		/// new one. endService runs first, which frees the connection for the next caller.
		/// </summary>
		virtual public void  putRemoteConnection(SSOKey key, IRemoteConnection connection)
		{
			connection.endService();

			lock (this)
			{
				if (_bClosed)
				{
					if (_trace.isActivated())
						_trace.println("putRemoteConnection after close");
					connection.close();
					return ;
				}

				IRemoteConnection existing = (IRemoteConnection) _ssokeyToConnection.get(key);
				if (existing != null && existing != connection)
				{
					// Another opening thread already stored a connection for this key; this one
					// is not needed.
					connection.close();
					return ;
				}

				_ssokeyToConnection.put(key, connection);
			}

			try
			{
				// Wakes every waiter present now, since the returned connection may be for any of
				// their keys; an empty queue throws EmptyStackException, which is only traced.
				for (int count = _waitingQueue.size(); count > 0; count--)
				{
					// Waiters are inserted at index 0 and pop takes the last element, so the
					// oldest waiter is woken first.
					RemoteConnectionPool.RemoteConnectionWaiting waiting = (RemoteConnectionPool.RemoteConnectionWaiting) _waitingQueue.pop();
					waiting.notifyEvent();
				}
			}
			catch (java.util.EmptyStackException e)
			{
				if (_trace.isActivated())
					_trace.println("putRemoteConnection: waiting queue is empty");
			}
		}

		/// <summary>
		/// Closes the connection and drops its entry without waking waiters; the next
		/// getRemoteConnection for the key starts a new opening thread.
		/// </summary>
		virtual public void  deleteRemoteConnection(SSOKey key, IRemoteConnection connection)
		{
			if (_trace.isActivated())
				_trace.println(connection.getName() + " dying, number of treated requests " + connection.getNumberOfTransactions() + " mean time " + connection.getMeanServiceTime());

			connection.close();
			_ssokeyToConnection.remove(key);
		}

		public class RemoteConnectionPoolElement:java.lang.Thread
		{

			/// <summary>
			/// Takes the limits for the key's application, falling back to the UNDEFINED_APPLI
			/// entry, then makes up to maxAttempts tries to create and init a connection. A null
			/// from the factory costs a 1000 ms sleep; a failed init retries at once. With
			/// maxAttempts 3 and no success, nothing is stored and waiting callers leave only by
			/// timing out.
			/// </summary>
			public override void  run()
			{
				String appli = _key.getApplication();
				HostMaxParameters hmParams = (HostMaxParameters) _enclosing._hostParams.get(undefAppli);
				if (appli != null && _enclosing._hostParams.containsKey(appli))
					hmParams = (HostMaxParameters) _enclosing._hostParams.get(appli);

				int maxAttempts = hmParams.getMaxAttempts();
				while ((maxAttempts--) > 0)
				{
					if (_trace.isActivated())
						_trace.println("running thread - nretry = " + maxAttempts + " create a new remote connection");

					IRemoteConnection remoteConnection = _enclosing._factory.createRemoteConnection(_key);
					if (remoteConnection == null)
					{
						try
						{
							if (_trace.isActivated())
								_trace.println("connection is null: thread will wait for 1000");
							sleep(1000);
						}
						catch (java.lang.InterruptedException e)
						{
							if (_trace.isActivated())
								_trace.printStackTrace(e);
						}
					}
					else
					{
						if (_trace.isActivated())
							_trace.println("got a connection: " + remoteConnection.getName() + ", call it's init method");

						//init remote connection
						if (remoteConnection.init(_enclosing._mngr, _enclosing._hostName, _enclosing._port, _key.getSSOToken(), hmParams.getMaxTimeToWait()))
						{
							if (_trace.isActivated())
								_trace.println("connection initialized; begin service");

							// Balanced by the endService at the start of putRemoteConnection, so
							// the stored connection ends up free.
							remoteConnection.beginService();

							if (_trace.isActivated())
								_trace.println("put the connection in the hashtable");
							_enclosing.putRemoteConnection(_key, remoteConnection);
							break;
						}
					}
				}
			}

			public RemoteConnectionPoolElement(RemoteConnectionPool enclosing, SSOKey key)
			{
				this._enclosing = enclosing;
				_key = key;
				RemoteConnectionPool._threadIndex ++;
				if (RemoteConnectionPool._trace.isActivated())
					RemoteConnectionPool._trace.println("new RemoteConnectionPoolElement _threadIndex = " + RemoteConnectionPool._threadIndex);
			}
			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			private SSOKey _key;

			private RemoteConnectionPool _enclosing;
		}

		public class RemoteConnectionWaiting : CATIAlarmListener
		{
			/// <summary>
			/// Returns at once if already notified, so a notifyEvent that comes before the wait is
			/// not lost. Otherwise it arms an alarm of _maxTime that calls alarm(), then waits on
			/// this object.
			/// </summary>
			virtual public void  waitEvent()
			{
				lock (this)
				{
					if (!bNotified)
					{
						try
						{
							CATAlarmManager.getInstance().create(_maxTime, this);
							ObjectImpl.wait(this);
						}
						catch (java.lang.InterruptedException e)
						{
							if (_trace.isActivated())
								_trace.printStackTrace(e);
						}
					}
				}
			}

			virtual public void  notifyEvent()
			{
				lock (this)
				{
					bNotified = true;
					ObjectImpl.notify(this);
				}
			}

			virtual public void  alarm()
			{
				// Cette methode "alarm" implemente d'appel d'interface utilise
				// CATIAlarmListener. lorsque le timer definit a la creation
				// en appel "create(long maxTime, CATIAlarmListeneur listener)"
				// est actif, cette methode est appelee.
				// IMPORTANT ****** son code d'execution doit etre le plus court 
				// possible (le plus simple est de determiner un flag de "TimeOut"
				// mais il ne faut pas initier de travaux long dans cette methode
				// (le thread de traitement associe a CV5 ne peut effectuer autre
				// chose que l'exeuction de cette methode tant qu'elle n'est pas
				// terminee).

				lock (this)
				{
					// Only the first of notifyEvent and alarm counts, so a late alarm does not
					// mark an already woken waiter as timed out.
					if (!bNotified)
					{
						if (_trace.isActivated())
							_trace.println("TimeOut");
						bNotified = true;
						bTimedOut = true;

						ObjectImpl.notify(this);
					}
				}
			}

			virtual public bool hasTimedOut()
			{
				return bTimedOut;
			}

			public RemoteConnectionWaiting(RemoteConnectionPool enclosing, int maxTime)
			{
				this._enclosing = enclosing;
				this._maxTime = maxTime;
			}
			virtual public new System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			private bool bNotified;
			private bool bTimedOut;

			private int _maxTime;
			private RemoteConnectionPool _enclosing;
		}

		private static CATTrace _trace = null;
		/// <summary>
		/// Key of the default limits in _hostParams, used when the SSOKey has no application or its
		/// application has no entry.
		/// </summary>
		public const System.String undefAppli = "UNDEFINED_APPLI";

		private static int _threadIndex = 0;

		private java.util.Hashtable _ssokeyToConnection;

		/// <summary>
		/// Waiters blocked in getRemoteConnection until a connection is stored or their alarm
		/// fires.
		/// </summary>
		private java.util.Stack _waitingQueue;

		private System.String _hostName;
		private int _port;
		private int _poolSize;

		private IRemoteConnectionFactory _factory;
		private SocketManager _mngr;

		private bool _bClosed;

		/// <summary>
		/// Maps an application name to its HostMaxParameters; null until setAppliParameters first
		/// runs.
		/// </summary>
		private java.util.Hashtable _hostParams;
		public RemoteConnectionPool()
		{
			_ssokeyToConnection = new java.util.Hashtable();
			_waitingQueue = new java.util.Stack();
		}
		public virtual System.Object MemberwiseClone()
		{
			object tempObject;
			tempObject = base.MemberwiseClone();
			ObjectImpl.clone(this);
			return tempObject;
		}
		virtual public System.String getHostServer()
		{
			return _hostName;
		}

		/// <summary>
		/// Reserves and returns a free stored connection, or returns null if it is busy. With none
		/// stored, it starts a low-priority opening thread, then waits up to the application's
		/// maxTimeToWait.
		/// </summary>
		virtual public IRemoteConnection getRemoteConnection(SSOKey key)
		{
			if (_trace.isActivated())
				_trace.println("getRemoteConnection from the sso key");

			IRemoteConnection connection = (IRemoteConnection) _ssokeyToConnection.get(key);
			if (connection == null)
			{
				RemoteConnectionPool.RemoteConnectionPoolElement t = new RemoteConnectionPool.RemoteConnectionPoolElement(this, key);
				// to have a specific priority for RemoteConnectionPoolElement
				t.setPriority(1);
				t.start();
				// wait until a connection is established

				String appli = key.getApplication();
				HostMaxParameters hmParams = (HostMaxParameters) _hostParams.get(undefAppli);
				if (appli != null && _hostParams.containsKey(appli))
					hmParams = (HostMaxParameters) _hostParams.get(appli);

				int timeout = hmParams.getMaxTimeToWait();
				return getRemoteConnection(key, timeout);
			}
			else
			{
				if (!connection.isFree())
				{
					return null;
				}
				else
				{
					if (_trace.isActivated())
						_trace.println("connection " + connection.getName() + " is free -> BeginService");

					connection.beginService();
					return connection;
				}
			}
		}

		/// <summary>
		/// Merges limits per application, keeping the larger old or new value. A null or empty app
		/// means UNDEFINED_APPLI, and the first application registered also seeds the default.
		/// Example: (A,1000,2) then (A,500,5) leaves A at 1000 and 5; the default stays at 1000 and
		/// 2.
		/// </summary>
		virtual public void  setAppliParameters(String app, int timeOut, int maxAttempts)
		{
			if (_hostParams == null)
				_hostParams = new java.util.Hashtable();

			String appli = (app != null && app.Length > 0) ? app : undefAppli;

			if (_hostParams.containsKey(appli))
			{
				HostMaxParameters hmParams = (HostMaxParameters) _hostParams.get(appli);
				if (hmParams.getMaxTimeToWait() < timeOut)
					hmParams.setMaxTimeToWait(timeOut);
				if (hmParams.getMaxAttempts() < maxAttempts)
					hmParams.setMaxAttempts(maxAttempts);
			}
			else
			{
				_hostParams.put(appli, new HostMaxParameters(timeOut, maxAttempts));
				if (!_hostParams.containsKey(undefAppli))
					_hostParams.put(undefAppli, new HostMaxParameters(timeOut, maxAttempts));
			}
		}

		virtual public void  setHostServer(System.String servName)
		{
			_hostName = servName;
		}



	}
}
