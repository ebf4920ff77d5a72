/*
 * Keeps the process's user sessions in one shared, locked dictionary keyed by a generated USID.
 * Opening a session first authenticates: the data must be JalvoVanAuthenticationData, the database
 * is looked up by replica identifier or alias, and a short-lived engine session logs the user in
 * and out again. Lookups go through Find, which checks expiry and renews LastUse, and ContextOf
 * then creates one context per type on demand. Closing, expiring or clearing a session detaches
 * its contexts under the session's lock and closes them outside any lock.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.SessionManagement.Authentication;
using JalvoVan.Std.SessionManagement.Authentication.Data;

namespace JalvoVan.Std.SessionManagement.Service.Client
{
	/// <summary>
	/// The process's user sessions. A session is opened by authenticating its credentials: protocol
	/// "jalvovan" logs the user in on the named PLM database of the process's PLM engine (SmEngine).
	/// A session opened "with expiration" ends after SessionTimeout without use (appSettings
	/// JalvoVan.Std.SessionManagement.SessionTimeout, minutes; 20 by default).
	/// </summary>
	public class Runtime : IRuntime
	{
		public const string SessionTimeoutSetting = "JalvoVan.Std.SessionManagement.SessionTimeout";
		private const string ApplicationName = "JalvoVan.Std.SessionManagement";
		private const string ConfigurationName = "SMTEAM32.INI";

		/// <summary>
		/// Each instance is also the lock that guards its own Contexts. LastUse is changed only
		/// under the sessions lock.
		/// </summary>
		private class UserSession
		{
			public IAuthenticationData Data;
			public bool Expires;
			public DateTime LastUse;
			public readonly Dictionary<Type, IContext> Contexts = new Dictionary<Type, IContext>();
		}

		private static Runtime instance;
		private readonly Dictionary<string, UserSession> sessions = new Dictionary<string, UserSession>();
		private ISmEngine smEngine;
		private TimeSpan sessionTimeout;

		private Runtime()
		{
			string minutes = ConfigurationManager.AppSettings[SessionTimeoutSetting];
			// The value is read with the invariant culture, so "0.5" means 30 seconds. A value
			// that is not a number makes double.Parse throw, so GetInstance fails.
			sessionTimeout = TimeSpan.FromMinutes(minutes == null ? 20 : double.Parse(minutes, System.Globalization.CultureInfo.InvariantCulture));
		}

		public static Runtime GetInstance()
		{
			// Locking the type means only the first caller constructs the runtime.
			lock (typeof(Runtime))
			{
				if (instance == null)
					instance = new Runtime();
				return instance;
			}
		}

		/// <summary>The PLM engine sessions are authenticated on, created on first use with the databases of SMTEAM32.INI.</summary>
		public ISmEngine SmEngine
		{
			get
			{
				// The engine is created and initialized under the lock, so concurrent first
				// callers share one engine.
				lock (this)
				{
					if (smEngine == null)
					{
						smEngine = new SmFreeThreadedEngineClass();
						smEngine.Init(ConfigurationName);
					}
					return smEngine;
				}
			}
		}

		public TimeSpan SessionTimeout
		{
			get { return sessionTimeout; }
			set { sessionTimeout = value; }
		}

		public string CreateUserSession(string protocol, IAuthenticationData authenticationData)
		{
			return Open(protocol, authenticationData, false);
		}

		public void CreateUserSession(string protocol, IAuthenticationData authenticationData, out IAuthenticationResult authenticationResult)
		{
			authenticationResult = TryOpen(protocol, authenticationData, false);
		}

		public string CreateUserSessionWithExpiration(string protocol, IAuthenticationData authenticationData)
		{
			return Open(protocol, authenticationData, true);
		}

		public void CreateUserSessionWithExpiration(string protocol, IAuthenticationData authenticationData, out IAuthenticationResult authenticationResult)
		{
			authenticationResult = TryOpen(protocol, authenticationData, true);
		}

		public void CloseUserSession(string usid)
		{
			UserSession session;
			lock (sessions)
			{
				// An unknown or already removed usid is ignored. Removing it under the lock means
				// its contexts are closed only once.
				if (!sessions.TryGetValue(usid, out session))
					return;
				sessions.Remove(usid);
			}
			// Contexts are closed after the dictionary lock is released, so a slow Close does not
			// hold up other sessions.
			CloseContexts(session);
		}

		public IContext GetContext(string usid)
		{
			return GetContext(usid, typeof(Context));
		}

		/// <summary>Null when the session is unknown, closed or expired.</summary>
		public IContext GetContext(string usid, Type contextType)
		{
			return ContextOf(Find(usid, true), usid, contextType);
		}

		/// <summary>The plain context; handleExpiration false reads it without checking or renewing the session's expiry.</summary>
		public IContext GetContext(string usid, bool handleExpiration)
		{
			return ContextOf(Find(usid, handleExpiration), usid, typeof(Context));
		}

		public bool IsSessionValid(string usid)
		{
			return Find(usid, true) != null;
		}

		public bool[] IsSessionsValid(string[] usids)
		{
			bool[] valid = new bool[usids.Length];
			for (int i = 0; i < usids.Length; i++)
				valid[i] = IsSessionValid(usids[i]);
			return valid;
		}

		/// <summary>No mapping of outside users (system connections) is configured for this client.</summary>
		public object MapUser(string systemConnectionTypeName, string strongName)
		{
			throw new NotSupportedException("No user mapping for system connection " + systemConnectionTypeName);
		}

		public void UpdateAuthenticationCredential(string protocol, IAuthenticationData oldCredential, IAuthenticationData newCredential)
		{
			IAuthenticationResult result;
			UpdateAuthenticationCredential(protocol, oldCredential, newCredential, out result);
			// The out overload never returns a usid, so this overload always throws, with either
			// the old credential's refusal or the message about the PLM database.
			if (!result.Succeeded)
				throw new UnauthorizedAccessException(result.Reason);
		}

		/// <summary>
		/// The JalvoVan module keeps its passwords in the PLM database, where they are changed: the
		/// old credential is checked and the change refused.
		/// </summary>
		public void UpdateAuthenticationCredential(string protocol, IAuthenticationData oldCredential, IAuthenticationData newCredential, out IAuthenticationResult authenticationResult)
		{
			string reason = Authenticate(protocol, oldCredential);
			authenticationResult = new AuthenticationResult(null, reason != null ? reason : "Credentials of protocol " + protocol + " are changed in the PLM database");
		}

		public void ClearContext(string usid)
		{
			// Find is called without expiry checks, so contexts of an expired session are cleared
			// too. The session stays open, and a later GetContext creates new contexts.
			UserSession session = Find(usid, false);
			if (session != null)
				CloseContexts(session);
		}

		private string Open(string protocol, IAuthenticationData authenticationData, bool expires)
		{
			IAuthenticationResult result = TryOpen(protocol, authenticationData, expires);
			if (!result.Succeeded)
				throw new UnauthorizedAccessException(result.Reason);
			return result.Usid;
		}

		private IAuthenticationResult TryOpen(string protocol, IAuthenticationData authenticationData, bool expires)
		{
			// Authentication happens outside the sessions lock, so other lookups are not held
			// while it logs in.
			string reason = Authenticate(protocol, authenticationData);
			if (reason != null)
				return new AuthenticationResult(null, reason);
			UserSession session = new UserSession();
			session.Data = authenticationData;
			session.Expires = expires;
			session.LastUse = DateTime.UtcNow;
			// Format "B" gives a GUID in braces, and ToUpper makes the hex upper-case. The
			// dictionary compares keys case-sensitively, so a usid must come back in this form.
			string usid = Guid.NewGuid().ToString("B").ToUpper();
			lock (sessions)
				sessions.Add(usid, session);
			return new AuthenticationResult(usid, null);
		}

		/// <summary>Null when the credentials are accepted, else why not.</summary>
		private string Authenticate(string protocol, IAuthenticationData authenticationData)
		{
			JalvoVanAuthenticationData data = authenticationData as JalvoVanAuthenticationData;
			// The protocol is compared case-insensitively, so "JalvoVan" passes, but the data must
			// be a JalvoVanAuthenticationData.
			if (string.Compare(protocol, JalvoVanAuthenticationData.Protocol, true) != 0 || data == null)
				return "Unknown authentication protocol " + protocol;
			ISmDatabase database = FindDatabase(SmEngine, data.DataBase);
			if (database == null)
				return "Unknown database " + data.DataBase;
			// This engine session only checks the credentials. It is logged off and closed, not
			// kept with the user session.
			ISmSession smSession = SmEngine.CreateSession(ApplicationName, null);
			try
			{
				smSession.OpenDatabaseConnection(database.Alias, database.Password, false);
				if (!smSession.UserLogin(data.UserName, data.Password))
					return "Wrong user name or password for " + data.UserName;
				smSession.UserLogoff();
				return null;
			}
			finally
			{
				// This runs on every path, including a failed login or an exception while
				// connecting.
				smSession.Close();
			}
		}

		/// <summary>The engine's database of that replica identifier, else of that alias.</summary>
		public static ISmDatabase FindDatabase(ISmEngine engine, string dataBase)
		{
			// A replica identifier match wins. Only without one are the aliases scanned in order,
			// case-insensitively, taking the first match.
			ISmDatabase database = engine.FindDatabaseByReplicaIdentifier(dataBase);
			for (int i = 0; database == null && i < engine.DatabasesCount; i++)
				if (string.Compare(engine.get_Databases(i).Alias, dataBase, true) == 0)
					database = engine.get_Databases(i);
			return database;
		}

		/// <summary>The open session; with handleExpiration an expired one is closed (null) and a live one renewed.</summary>
		private UserSession Find(string usid, bool handleExpiration)
		{
			UserSession session;
			lock (sessions)
			{
				// A null usid gets null before TryGetValue, which would throw on a null key.
				if (usid == null || !sessions.TryGetValue(usid, out session))
					return null;
				if (!handleExpiration)
					return session;
				// Example: with a 20-minute timeout, a session last used 25 minutes ago is
				// removed, and one used 5 minutes ago gets LastUse reset to now. Non-expiring
				// sessions are always renewed.
				if (!session.Expires || DateTime.UtcNow - session.LastUse <= sessionTimeout)
				{
					session.LastUse = DateTime.UtcNow;
					return session;
				}
				sessions.Remove(usid);
			}
			CloseContexts(session);
			return null;
		}

		private static IContext ContextOf(UserSession session, string usid, Type contextType)
		{
			if (session == null)
				return null;
			// Locking the session means concurrent first requests for a type create only one
			// context.
			lock (session)
			{
				IContext context;
				if (!session.Contexts.TryGetValue(contextType, out context))
				{
					// The true argument allows a non-public parameterless constructor. A type
					// without one, or one that is not an IContext, throws here.
					context = (IContext)Activator.CreateInstance(contextType, true);
					context.Initialize(usid, session.Data);
					session.Contexts[contextType] = context;
				}
				return context;
			}
		}

		private static void CloseContexts(UserSession session)
		{
			IContext[] contexts;
			lock (session)
			{
				// Copying and clearing under the lock means each context is closed once, and a
				// later GetContext creates a fresh one.
				contexts = new IContext[session.Contexts.Count];
				session.Contexts.Values.CopyTo(contexts, 0);
				session.Contexts.Clear();
			}
			foreach (IContext context in contexts)
				context.Close();
		}
	}
}
