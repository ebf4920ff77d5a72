/*
 * Loads NLS message catalogs from the install path on first request and parses their Key = Value
 * lines into a Properties table. Each table is cached per install path and catalog name, and
 * lookups fall back to the key itself.
 */
using System;
using System.IO;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// NLS messages: catalog C is the file &lt;CATInstallPath&gt;/resources/msgcatalog/C.CATNls, lines
	/// Key = "Message"; (quotes and the ending ';' are optional). A missing key gives the key itself.
	/// </summary>
	public class CATMessageCatalog
	{
		private static java.util.Hashtable _catalogs = new java.util.Hashtable();
		private CATEnvironment _env;

		public CATMessageCatalog(CATEnvironment iEnv)
		{
			_env = iEnv;
		}

		internal static void flush()
		{
			_catalogs.clear();
		}

		public virtual java.util.Properties getCatalog(string iCatalog)
		{
			string install = _env == null ? null : _env.getValue("CATInstallPath", null);
			// The cache key joins the install path and the catalog name, so the same catalog under
			// two installs is kept apart. A catalog with no file is cached empty.
			string key = install + "|" + iCatalog;
			java.util.Properties cat = (java.util.Properties)_catalogs.get(key);
			if (cat != null)
				return cat;
			cat = new java.util.Properties();
			java.io.File f = install == null ? null : CATUtilities.searchFile(install, "resources/msgcatalog/" + iCatalog + ".CATNls");
			if (f != null)
				foreach (string raw in File.ReadAllLines(f.getPath()))
				{
					string line = raw.Trim();
					int eq = line.IndexOf('=');
					if (eq <= 0 || line.StartsWith("//"))
						continue;
					// Example: Title = "Hello"; gives Hello once the trailing semicolons and the
					// surrounding quotes are removed.
					string v = line.Substring(eq + 1).Trim().TrimEnd(';').Trim();
					if (v.Length >= 2 && v[0] == '"' && v[v.Length - 1] == '"')
						v = v.Substring(1, v.Length - 2);
					cat.put(line.Substring(0, eq).Trim(), v.Replace("\\n", "\n"));
				}
			_catalogs.put(key, cat);
			return cat;
		}

		public virtual string @get(string iCatalog, string iKey)
		{
			string v = (string)getCatalog(iCatalog).get(iKey);
			return v != null ? v : iKey;
		}
	}
}
