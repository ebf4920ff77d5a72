/*
 * Holds the connection and launch settings of one remote host and uses them to reach its server
 * manager. authenticate opens a ServerManagerClient on the host and port and logs in with the
 * stored user and password. startServer then uses that client to launch a server through the
 * configured shell and counts the launch. authenticate must run before startServer, which relies
 * on the client it stores. Both methods trace a ServerManagerException to the JWS monitor at level
 * 1 and return null.
 */
using System;
using cByte = System.Byte;
using com.ms.vjsharp.lang;

using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjwsinfra;

namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
	public class RemoteHost
	{
		/// <summary>
		/// Shared by all instances; failures are traced only when its level 1 tracing is on.
		/// </summary>
		private static CATIMonitor _monitor = CATMonitorFactory.getInstance().getMonitor("JWS");

        /// <summary>
        /// maxInstances is stored but not checked against the current count in this class, and
        /// _currentInstances starts at 0.
        /// </summary>
        public RemoteHost(String hostName, int hostPort, int maxInstances, String applicationName,
            String applicationInstance, String shell, String argument, String user, String password, int timeOut,int maxAttempts)
        {
			this._hostName = hostName;
			this._hostPort = hostPort;
			this._maxInstances = maxInstances;
			this._applicationName = applicationName;
            this._applicationInstance = applicationInstance;
			this._shell = shell;
			this._argument = argument;
			this._user = user;
			this._password = password;
			_timeOut = timeOut;
			_attempts = maxAttempts;

        }
		/// <summary>
		/// Builds a diagnostic string of the settings. The password shows as **** when set and as
		/// null when not, so its value does not appear.
		/// </summary>
		public override String ToString()
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			sb.append("RemoteHost(host:");
			sb.append(_hostName);
			sb.append(", port:");
			sb.append(_hostPort);
			sb.append(", app:");
			sb.append(this._applicationName);
            sb.append(", instance:");
            sb.append(this._applicationInstance);
			sb.append(", shell:");
			sb.append(_shell);
			sb.append(", user:");
			sb.append(_user);
			sb.append(", password:");
			sb.append(_password != null ? "****" : null);
			sb.append(", max:");
			sb.append(_maxInstances);
			sb.append(", timeOut:");
			sb.append(_timeOut);
			sb.append(", maxAttempts:");
			sb.append(_attempts);
			sb.append(")");
			return sb.ToString();
		}
		virtual public String getArgument()
		{
			return _argument;
		}

		virtual public String getHostName()
		{
			return _hostName;
		}

		virtual public int getHostPort()
		{
			return _hostPort;
		}

		virtual public int getMaxInstances()
		{
			return _maxInstances;
		}

		virtual public String getShell()
		{
			return _shell;
		}

		virtual public int getTimeOut()
		{
			return _timeOut;
		}

		virtual public int getMaxAttempts()
		{
			return _attempts;
		}

		virtual public void  setArgument(String argument)
		{
			this._argument = argument;
		}

		virtual public void  setHostName(String hostName)
		{
			this._hostName = hostName;
		}

		virtual public void  setHostPort(int hostPort)
		{
			this._hostPort = hostPort;
		}

		virtual public void  setMaxInstances(int maxInstances)
		{
			this._maxInstances = maxInstances;
		}

		virtual public void  setShell(String shell)
		{
			this._shell = shell;
		}

		virtual public void  setTimeOut(int timeOut)
		{
			this._timeOut = timeOut;
		}

		virtual public void  setMaxAttempts(int maxAttempts)
		{
			this._attempts = maxAttempts;
		}

        virtual public String getApplication()
        {
            return _applicationName;
        }

        virtual public void setApplication(String appli)
        {
            this._applicationName = appli;
        }

        virtual public String getApplicationInstance()
        {
            return _applicationInstance;
        }

        virtual public void setApplicationInstance(String inst)
        {
            this._applicationInstance = inst;
        }

        virtual public String getPassword()
        {
            return _password;
        }

        virtual public String getUser()
        {
            return _user;
        }

        virtual public void setPassword(String password)
        {
            this._password = password;
        }

        virtual public void setUser(String user)
        {
            this._user = user;
        }

        /// <summary>
        /// Raised by startServer on each successful launch, and setCurrentInstances can overwrite
        /// it.
        /// </summary>
        virtual public int getCurrentInstances()
        {
            return _currentInstances;
        }

        virtual public void setCurrentInstances(int currentInstances)
        {
            this._currentInstances = currentInstances;
        }

        /// <summary>
        /// Creates a new client on every call, replacing the one that startServer uses. Returns the
        /// manager's authenticate result, or null on ServerManagerException.
        /// </summary>
        virtual public String authenticate()
        {
            try
            {
                _serverManager = new ServerManagerClient(getHostName(), getHostPort(), false);
                return _serverManager.authenticate(getUser(), getPassword(), false);

            }
            catch (ServerManagerException eArray)
            {
                if (_monitor.isTracing(1))
                    _monitor.traceText("RemoteHost.authenticate fault");

                return null;
            }
        }

	    /// <summary>
	    /// Builds one placeholder name per entry of parms and passes names and values to the
	    /// manager; with two parms the names are arg0 and arg1. Returns the manager's client id and
	    /// raises the instance count only on success. On ServerManagerException it returns null.
	    /// </summary>
	    virtual public String startServer(String clientId, String[] parms)
	    {
		    try
		    {
			    int len = parms.Length;

			    String[] serverArgs = new String[len];
			    for (int i = 0; i < serverArgs.Length; i++)
				    serverArgs[i] = "arg" + i;

			    String serverClientId = _serverManager.startServer(clientId, getShell(), serverArgs, parms);
			    _currentInstances++;
			    return serverClientId;
		    }
		    catch (ServerManagerException eArray)
		    {
			    if (_monitor.isTracing(1))
				    _monitor.traceText("RemoteHost.startServer fault");

			    String errorId = eArray.getErrorId();
			    if (errorId != null && errorId.Equals("Message_23"))
				    clientId = null;
			    return null;
		    }
	    }
		public virtual System.Object MemberwiseClone()
		{
			object tempObject;
			tempObject = base.MemberwiseClone();
			ObjectImpl.clone(this);
			return tempObject;
		}
		
		private String _hostName;
		private int _hostPort;
		private int _maxInstances;
		private int _timeOut;
		private int _attempts;
        private int _currentInstances;
        private String _applicationName;
        private String _applicationInstance;
        private String _shell;
        private String _argument;
		private String _user;
		private String _password;
		/// <summary>
		/// Set by authenticate and null until then.
		/// </summary>
		private ServerManagerClient _serverManager;
	}
}
