/*
 * Represents one pooled connection to a remote server and keeps per-connection request statistics.
 * beginService and endService bracket each request, and their timestamps also decide isFree. After
 * setSSOKey registers the connection, the alarm callback runs repeatedly: it writes a single byte
 * on idle connections and re-arms itself each time. close removes the connection from the
 * manager's pool under its key. setSocket and alarm both synchronize on the instance and notify
 * threads waiting on its monitor.
 */
using System.Runtime.CompilerServices;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;
using java.net;

namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
	[JavaInterfaces("3;com/quavanex/catjwsinfra/catjwsicppdispatcher/IRemoteConnection;com/quavanex/catjsystem/CATIAlarmListener;com/quavanex/catjsystem/CATISessionListener;")]
	public partial class RemoteConnection : IRemoteConnection, CATIAlarmListener, CATISessionListener
	{
		/// <summary>
		/// Clearing the end time marks the connection busy until endService runs, so the two calls
		/// must be paired in this order.
		/// </summary>
		public virtual void beginService()
		{
			this._beginServiceTime = java.lang.System.currentTimeMillis();
			this._endServiceTime = 0L;
			if (RemoteConnection._monitor.isTracing(1))
			{
				RemoteConnection._monitor.traceText(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("RemoteConnection.beginService ").append(this._curname).ToString()).append(" ").ToString()).append(this._beginServiceTime).ToString());
			}
		}

		/// <summary>
		/// The elapsed time is added to the running total and the request count is incremented;
		/// getMeanServiceTime divides the first by the second.
		/// </summary>
		public virtual void endService()
		{
			this._endServiceTime = java.lang.System.currentTimeMillis();
			this._nbRequest++;
			this._totalServiceTime += this._endServiceTime - this._beginServiceTime;
			if (RemoteConnection._monitor.isTracing(1))
			{
				RemoteConnection._monitor.traceText(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("RemoteConnection.endService ").append(this._curname).ToString()).append(" numberOfRequest ").ToString()).append(this._nbRequest).ToString()).append(" totalserviceTime ").ToString()).append(this._totalServiceTime).ToString());
			}
		}

		/// <summary>
		/// Mean over completed requests, for example 750 ms over 3 requests gives 250. It returns
		/// 0 when no request has completed yet.
		/// </summary>
		public virtual long getMeanServiceTime()
		{
			if (this._nbRequest == 0)
			{
				return 0L;
			}
			return this._totalServiceTime / this._nbRequest;
		}

		public virtual string getName()
		{
			return this._curname;
		}

		public virtual int getNumberOfTransactions()
		{
			return this._nbRequest;
		}

		/// <summary>
		/// Free only after at least one endService and outside a beginService/endService pair, so a
		/// connection that has never completed a request is never reported free.
		/// </summary>
		public virtual bool isFree()
		{
			int result;
			if (this._endServiceTime == 0L)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void setSocket(Socket socket)
		{
			this._socket = socket;
			if (RemoteConnection._monitor.isTracing(1))
			{
				RemoteConnection._monitor.traceText("Waking up remote connection...");
			}
			ObjectImpl.notify(this);
		}

		public virtual InputStream getInputStream()
		{
			return this._input;
		}

		public virtual OutputStream getOuputStream()
		{
			return this._output;
		}

		/// <summary>
		/// The host is stored even when authentication fails. The result is true only when
		/// authenticate returns a non-null client id.
		/// </summary>
		public virtual bool mapHost(RemoteHost host)
		{
			this._host = host;
			this._clientId = host.authenticate();
			int result;
			if (this._clientId == null)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		/// <summary>
		/// With no socket yet, the alarm acts as a timeout and wakes a waiter. Otherwise, unless
		/// the connection is marked dead, an idle connection gets one byte written and flushed, and
		/// the alarm is re-armed with the same 60000 value whether or not it was idle. A write
		/// failure is only traced, so the cycle continues.
		/// </summary>
		public virtual void alarm()
		{
			lock (this)
			{
				if (this._socket == null)
				{
					ObjectImpl.notify(this);
					if (RemoteConnection._monitor.isTracing(1))
					{
						RemoteConnection._monitor.traceText("RemoteConnection.init TimeOut");
					}
				}
				else
				{
					if (!this._isDead)
					{
						if (this.isFree())
						{
							try
							{
								if (RemoteConnection._monitor.isTracing(1))
								{
									RemoteConnection._monitor.traceText("RemoteConnection : renew connection");
								}
								this._output.write(84);
								this._output.flush();
							}
							catch (IOException ex)
							{
								if (RemoteConnection._monitor.isTracing(1))
								{
									RemoteConnection._monitor.traceException("Unexpected error", ex);
								}
							}
						}
						CATAlarmManager.getInstance().create(60000L, this);
					}
				}
			}
		}

		public virtual RemoteHost getMappedHost()
		{
			return this._host;
		}

		/// <summary>
		/// Removal goes through the manager's public pool field, using the key set by setSSOKey.
		/// </summary>
		public virtual void close(CATSession iSession)
		{
			if (RemoteConnection._monitor.isTracing(1))
			{
				RemoteConnection._monitor.traceText("RemoteConnection close");
			}
			RemoteConnectionManager.getInstance()._pool.deleteRemoteConnection(this._ssokey, this);
		}

		/// <summary>
		/// Only the first key takes effect; later calls on a reused connection are ignored. Session
		/// listener registration and the alarm cycle therefore start once per connection.
		/// </summary>
		public virtual void setSSOKey(SSOKey ssokey)
		{
			if (this._ssokey == null)
			{
				if (RemoteConnection._monitor.isTracing(1))
				{
					RemoteConnection._monitor.traceText("RemoteConnection setSSOKey");
				}
				this._ssokey = ssokey;
				this._session = CATSession.getCurrentSession();
				this._session.addSessionListener(this);
				CATAlarmManager.getInstance().create(60000L, this);
			}
		}

		public RemoteConnection()
		{
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		private Socket _socket;

		private InputStream _input;

		private OutputStream _output;

		private string _curname;

		private int _nbRequest;

		private long _totalServiceTime;

		private long _beginServiceTime;

		private long _endServiceTime;

		private RemoteHost _host;

		private string _clientId;

		private string _serverId;

		private SSOKey _ssokey;

		private bool _isDead;

		private CATSession _session;

		private static int _connectionNumber;

		private static CATIMonitor _monitor;
	}
}
