namespace com.quavanex.catjsystem
{
	/// <summary>A filter of the cookies the framework passes on (registered by a host, e.g. the CLR bridge).</summary>
	public interface CATICookieFilter
	{
		string[] filterCookies(string[] iCookies);
	}

	/// <summary>The registered cookie filters; filterCookies passes the cookies through each in turn.</summary>
	public sealed class CATCookieFilterManager
	{
		private static java.util.Vector _filters = new java.util.Vector();

		public static void register(CATICookieFilter iFilter)
		{
			_filters.addElement(iFilter);
		}

		public static void unregister(CATICookieFilter iFilter)
		{
			_filters.removeElement(iFilter);
		}

		public static string[] filterCookies(string[] iCookies)
		{
			object[] filters = _filters.toArray();
			foreach (CATICookieFilter f in filters)
				iCookies = f.filterCookies(iCookies);
			return iCookies;
		}
	}
}
