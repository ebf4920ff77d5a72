namespace JalvoVan.Std.Foundation
{
	using JalvoVan.Std.Interop.JalvoVan.SmApplic;
	using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
	using JalvoVan.Std.SessionManagement.Connection.Providers;

	/// <summary>
	/// The signed-in user's PLM session: the JalvoVan context of the user session in
	/// UserInfo.SessionInfo, on its system.
	/// </summary>
	public class SessionUtility
	{
		private const string ApplicationName = "SmartWEB Client";
		private const string ConfigurationName = "Robin";

		/// <summary>Null when no user session is open (or it has ended).</summary>
		public static ISmSession SmSession
		{
			get
			{
				SessionInfo info = UserInfo.GetInstance().SessionInfo;
				if (info.Usid == null)
					return null;
				IJalvoVanContext context = JalvoVanRuntime.GetInstance().GetContext(info.Usid);
				if (context == null)
					return null;
				if (info.SystemId == null)
					return context.SmSession;
				return context.GetSmSessionByReplicationId(info.SystemId, ApplicationName, ConfigurationName);
			}
		}

		public static ISmFlowStore GetFlowStore()
		{
			return SmSession.GetService("SmartFlow.SmFlowStore") as ISmFlowStore;
		}

		/// <summary>Closes the user session and forgets it.</summary>
		public static void Logout()
		{
			UserInfo userInfo = UserInfo.GetInstance();
			if (userInfo.SessionInfo.Usid != null)
				JalvoVanRuntime.GetInstance().CloseUserSession(userInfo.SessionInfo.Usid);
			userInfo.SessionInfo = new SessionInfo(null,null);
		}
	}
}
