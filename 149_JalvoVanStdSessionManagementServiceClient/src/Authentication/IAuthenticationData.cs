namespace JalvoVan.Std.SessionManagement.Authentication
{
	/// <summary>
	/// The credentials a user session is opened with; each authentication protocol has its own kind
	/// (for "jalvovan": Data.JalvoVanAuthenticationData).
	/// </summary>
	public interface IAuthenticationData
	{
	}

	/// <summary>The outcome of an authentication: the new session id, or why it was refused.</summary>
	public interface IAuthenticationResult
	{
		bool Succeeded { get; }
		string Usid { get; }
		string Reason { get; }
	}

	public class AuthenticationResult : IAuthenticationResult
	{
		private readonly string usid;
		private readonly string reason;

		public AuthenticationResult(string usid, string reason)
		{
			this.usid = usid;
			this.reason = reason;
		}

		public bool Succeeded { get { return usid != null; } }
		public string Usid { get { return usid; } }
		public string Reason { get { return reason; } }
	}
}
