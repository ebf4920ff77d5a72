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

		private readonly string usid;
		private readonly string systemId;
		private IPreferences preferences;

		public UserInfo(string usid,string systemId)
		{
			this.usid = usid;
			this.systemId = systemId;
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

		public IPreferences Preferences
		{
			get
			{
				if (preferences == null)
					preferences = JalvoVan.Std.Foundation.Preferences.NewInstance(usid,systemId);
				return preferences;
			}
		}
	}
}
