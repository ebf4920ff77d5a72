namespace com.quavanex.catjsystem
{
	/// <summary>Gives the credentials an HTTP challenge asks for: the Authorization header values, or null.</summary>
	public interface CATILogin
	{
		string[] login(string header);
		string[] proxyLogin(string header);
	}

	/// <summary>The logins of the current thread, the last registered answering first.</summary>
	public sealed class CATLogin
	{
		[System.ThreadStatic]
		private static java.util.Vector _logins;

		public static void register(CATILogin iLogin)
		{
			if (_logins == null)
				_logins = new java.util.Vector();
			_logins.addElement(iLogin);
		}

		public static void unregister(CATILogin iLogin)
		{
			if (_logins != null)
				_logins.removeElement(iLogin);
		}

		public static string[] login(string iHeader, bool iProxy)
		{
			for (int i = _logins == null ? -1 : _logins.size() - 1; i >= 0; i--)
			{
				CATILogin l = (CATILogin)_logins.elementAt(i);
				string[] r = iProxy ? l.proxyLogin(iHeader) : l.login(iHeader);
				if (r != null)
					return r;
			}
			return null;
		}
	}
}
