using System;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsypo;

namespace com.quavanex.catjsystem
{
	public interface CATISessionListener
	{
		/// <summary>Called once when the session ends (logout or timeout).</summary>
		void close(CATSession session);
	}

	/// <summary>
	/// A user's session: its environment, its properties (the string ones are kept in the CATSESSION
	/// table by CATSessionManager), its volatile properties (memory only) and its listeners. The
	/// servlet manager makes it the current session of the thread for the time of a request.
	/// </summary>
	public class CATSession
	{
		[ThreadStatic]
		private static CATSession _current;

		private string _id;
		private CATEnvironment _env;
		private java.util.Hashtable _properties = new java.util.Hashtable();
		private java.util.Hashtable _volatile = new java.util.Hashtable();
		private java.util.Vector _listeners = new java.util.Vector();
		private CATMessageCatalog _catalog;
		private CATIUser _user;
		private bool _active = true;
		private string _language = "en";
		internal long _lastAccess;

		public CATSession(string iID, CATEnvironment iEnv)
		{
			_id = iID;
			_env = iEnv;
			_lastAccess = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
		}

		/// <summary>A new session of user iUser in the environment named iEnvName.</summary>
		public CATSession(CATIUser iUser, string iLanguage, string iEnvName, CATPO iPo) : this(Guid.NewGuid().ToString("N"), CATEnvironment.getEnvironment(iEnvName))
		{
			_user = iUser;
			_language = iLanguage;
		}

		public virtual string getLanguage()
		{
			return _language;
		}

		/// <summary>The locale of the session's language (en, fr_FR...).</summary>
		public virtual java.util.Locale getLocale()
		{
			int sep = _language.IndexOfAny(new char[] { '_', '-' });
			return sep < 0 ? new java.util.Locale(_language) : new java.util.Locale(_language.Substring(0, sep), _language.Substring(sep + 1));
		}

		/// <summary>The session's date format of style iStyle: environment value CATDateFormat.&lt;style&gt;, else the locale's short date.</summary>
		public virtual CATDateFormat getDateFormat(int iStyle)
		{
			string pattern = getEnv() == null ? null : getEnv().getValue("CATDateFormat." + iStyle, null);
			if (pattern == null)
				pattern = System.Globalization.CultureInfo.GetCultureInfo(_language.Replace('_', '-')).DateTimeFormat.ShortDatePattern.Replace("'", "''");
			return new CATDateFormat(pattern, getLocale());
		}

		public static CATSession getCurrentSession()
		{
			return _current;
		}

		public static void setCurrentSession(CATSession iSession)
		{
			_current = iSession;
		}

		/// <summary>Drops the message catalogs read so far, so the next lookups read the files again.</summary>
		public static void flushNLS()
		{
			CATMessageCatalog.flush();
		}

		public virtual string getID()
		{
			return _id;
		}

		public virtual CATEnvironment getEnv()
		{
			return _env;
		}

		public virtual bool isActive()
		{
			return _active;
		}

		public virtual CATIUser getUser()
		{
			return _user;
		}

		public virtual void setUser(CATIUser iUser)
		{
			_user = iUser;
		}

		public virtual object getProperty(string iName)
		{
			return _properties.get(iName);
		}

		public virtual void setProperty(string iName, object iValue)
		{
			if (iValue == null)
				_properties.remove(iName);
			else
				_properties.put(iName, iValue);
		}

		public virtual void removeProperty(string iName)
		{
			_properties.remove(iName);
		}

		public virtual java.util.Hashtable getProperties()
		{
			return _properties;
		}

		public virtual object getVolatileProperty(string iName)
		{
			return _volatile.get(iName);
		}

		public virtual void setVolatileProperty(string iName, object iValue)
		{
			if (iValue == null)
				_volatile.remove(iName);
			else
				_volatile.put(iName, iValue);
		}

		public virtual void removeVolatileProperty(string iName)
		{
			_volatile.remove(iName);
		}

		public virtual CATMessageCatalog getMessageCatalog()
		{
			if (_catalog == null)
				_catalog = new CATMessageCatalog(_env);
			return _catalog;
		}

		public virtual void addSessionListener(CATISessionListener iListener)
		{
			if (!_listeners.contains(iListener))
				_listeners.addElement(iListener);
		}

		public virtual void removeSessionListener(CATISessionListener iListener)
		{
			_listeners.removeElement(iListener);
		}

		/// <summary>Reports a broken application rule on the error trace.</summary>
		public virtual void assert(string iModule, string iTitle, string iMessage)
		{
			CATTrace.getTrace(iModule).traceText("ASSERT " + iTitle + ": " + iMessage);
		}

		/// <summary>Ends the request: the session is no longer the thread's current one.</summary>
		public virtual void endRequest()
		{
			_lastAccess = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
			if (_current == this)
				_current = null;
		}

		/// <summary>Ends the session and tells its listeners, once.</summary>
		public virtual void close()
		{
			if (!_active)
				return;
			_active = false;
			java.util.Vector listeners = new java.util.Vector(_listeners);
			for (int i = 0; i < listeners.size(); i++)
				((CATISessionListener)listeners.elementAt(i)).close(this);
			_listeners.removeAllElements();
			_volatile.clear();
		}

		public override string ToString()
		{
			return "CATSession[" + _id + "]";
		}
	}
}
