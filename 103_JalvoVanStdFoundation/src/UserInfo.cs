namespace JalvoVan.Std.Foundation
{
	using System.Web;

	/// <summary>
	/// The signed-in user's information: one per web session, else one per process.
	/// </summary>
	public class UserInfo
	{
		private const string UserInfoSessionKey = "JalvoVan.Std.Foundation.UserInfo";
		private static UserInfo processInstance;

		private SessionInfo sessionInfo;
		private IPreferences preferences;

		public UserInfo(string usid,string systemId)
		{
			this.sessionInfo = new SessionInfo(usid,systemId);
		}

		public static UserInfo GetInstance()
		{
			HttpContext context = HttpContext.Current;
			if (context != null && context.Session != null)
			{
				UserInfo info = (UserInfo)context.Session[UserInfoSessionKey];
				if (info == null)
					context.Session[UserInfoSessionKey] = info = new UserInfo(null,null);
				return info;
			}
			lock(typeof(UserInfo))
			{
				if (processInstance == null)
					processInstance = new UserInfo(null,null);
				return processInstance;
			}
		}

		/// <summary>The user's session (USID) and system; set when the user signs in.</summary>
		public SessionInfo SessionInfo
		{
			get { return sessionInfo; }
			set
			{
				sessionInfo = value;
				preferences = null;
			}
		}

		public IPreferences Preferences
		{
			get
			{
				if (preferences == null)
					preferences = JalvoVan.Std.Foundation.Preferences.NewInstance(sessionInfo.Usid,sessionInfo.SystemId);
				return preferences;
			}
		}
	}

	/// <summary>A user session id and the system (database replica id) it works on.</summary>
	public class SessionInfo
	{
		private readonly string usid;
		private readonly string systemId;

		public SessionInfo(string usid,string systemId)
		{
			this.usid = usid;
			this.systemId = systemId;
		}

		public string Usid
		{
			get { return usid; }
		}

		public string SystemId
		{
			get { return systemId; }
		}
	}
}
