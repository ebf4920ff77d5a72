using System;
using System.Collections.Generic;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.SessionManagement.Authentication;
using JalvoVan.Std.SessionManagement.Authentication.Data;
using JalvoVan.Std.SessionManagement.Service.Client;

namespace JalvoVan.Std.SessionManagement.Connection.Providers
{
	public interface IJalvoVanRuntime
	{
		IJalvoVanContext GetContext(string usid);
		string CreateUserSession(string protocol, IAuthenticationData authenticationData);
		void CreateUserSession(string protocol, IAuthenticationData authenticationData, out IAuthenticationResult authenticationResult);
		string CreateUserSessionWithExpiration(string protocol, IAuthenticationData authenticationData);
		void CreateUserSessionWithExpiration(string authenticationProtocol, IAuthenticationData authenticationData, out IAuthenticationResult authenticationResult);
		void CloseUserSession(string usid);
	}

	public interface IJalvoVanContext : JalvoVan.Std.SessionManagement.Service.Client.IContext
	{
		/// <summary>Replica identifier of the first PLM database opened in this context; null before.</summary>
		string DefaultSystemId { get; }
		/// <summary>The PLM session on the default system.</summary>
		ISmSession SmSession { get; }
		ISmSession GetSmSessionByReplicationId(string replicationId, string applicationName, string configurationName);
	}

	/// <summary>The process's PLM engine: the one the session runtime authenticates on.</summary>
	public class JalvoVanEngine
	{
		public static ISmEngine SmEngine
		{
			get { return Runtime.GetInstance().SmEngine; }
		}
	}

	/// <summary>
	/// A user session's PLM sessions, one per database, logged in with the user session's
	/// credentials; closed with the user session.
	/// </summary>
	public class JalvoVanContext : Context, IJalvoVanContext
	{
		private readonly Dictionary<string, ISmSession> smSessions = new Dictionary<string, ISmSession>();
		private string defaultSystemId;

		public string DefaultSystemId { get { return defaultSystemId; } }

		public ISmSession SmSession
		{
			get
			{
				lock (smSessions)
					return defaultSystemId == null ? null : smSessions[defaultSystemId];
			}
		}

		public ISmSession GetSmSessionByReplicationId(string replicationId, string applicationName, string configurationName)
		{
			lock (smSessions)
			{
				ISmSession smSession;
				if (smSessions.TryGetValue(replicationId, out smSession))
					return smSession;
				JalvoVanAuthenticationData data = (JalvoVanAuthenticationData)AuthenticationData;
				ISmEngine engine = JalvoVanEngine.SmEngine;
				ISmDatabase database = engine.FindDatabaseByReplicaIdentifier(replicationId);
				if (database == null)
					throw new ArgumentException("Unknown database " + replicationId, "replicationId");
				smSession = engine.CreateSession(applicationName, configurationName);
				// The PLM session goes by its user session's USID, under which the web parts find it (ValidateUser).
				((ISmRawSession)smSession).USID = Usid;
				smSession.OpenDatabaseConnection(database.Alias, database.Password, false);
				if (!smSession.UserLogin(data.UserName, data.Password))
				{
					smSession.Close();
					throw new UnauthorizedAccessException("User " + data.UserName + " cannot log in to " + replicationId);
				}
				smSessions.Add(replicationId, smSession);
				if (defaultSystemId == null)
					defaultSystemId = replicationId;
				return smSession;
			}
		}

		public override void Close()
		{
			lock (smSessions)
			{
				foreach (ISmSession smSession in smSessions.Values)
					smSession.Close();
				smSessions.Clear();
				defaultSystemId = null;
			}
		}
	}
}
