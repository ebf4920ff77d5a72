using System;
using JalvoVan.Std.SessionManagement.Authentication;

namespace JalvoVan.Std.SessionManagement.Service.Client
{
	/// <summary>User sessions by USID and the contexts kept for them.</summary>
	public interface IRuntime
	{
		string CreateUserSession(string protocol, IAuthenticationData authenticationData);
		void CloseUserSession(string usid);
		IContext GetContext(string usid);
		IContext GetContext(string usid, Type contextType);
		bool IsSessionValid(string usid);
		bool[] IsSessionsValid(string[] usids);
		object MapUser(string systemConnectionTypeName, string strongName);
		void UpdateAuthenticationCredential(string protocol, IAuthenticationData oldCredential, IAuthenticationData newCredential);
		void UpdateAuthenticationCredential(string protocol, IAuthenticationData oldCredential, IAuthenticationData newCredential, out IAuthenticationResult authenticationResult);
		void ClearContext(string usid);
	}

	/// <summary>
	/// What a user session keeps for one kind of client: created by the runtime on first request
	/// (Runtime.GetContext(usid, type)), closed with the session or by ClearContext.
	/// </summary>
	public interface IContext
	{
		string Usid { get; }
		void Initialize(string usid, IAuthenticationData authenticationData);
		void Close();
	}

	/// <summary>The plain context: the session id and the credentials it was opened with.</summary>
	public class Context : IContext
	{
		private string usid;
		private IAuthenticationData authenticationData;

		public string Usid { get { return usid; } }
		public IAuthenticationData AuthenticationData { get { return authenticationData; } }

		public virtual void Initialize(string usid, IAuthenticationData authenticationData)
		{
			this.usid = usid;
			this.authenticationData = authenticationData;
		}

		public virtual void Close()
		{
		}
	}
}
