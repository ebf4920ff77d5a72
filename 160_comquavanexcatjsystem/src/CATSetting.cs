/*
 * Loads each repository's file once, on first use, into a table cached in _repositories, and
 * setString and save then work on that same cached table. findFile picks the file, and getString,
 * getBoolean and getInt all read through getRepository.
 */
using System;
using System.IO;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsysetting;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// Reads settings: a repository is the file &lt;repository&gt;.CATSetting (key=value lines), looked for
	/// in the environment's CATUserSettingPath, then CATReferenceSettingPath, then
	/// &lt;CATInstallPath&gt;/resources/settings. The first file found wins.
	/// </summary>
	public partial class CATSetting
	{
		public const string EXTENSION = ".CATSetting";

		private CATEnvironment _env;
		private bool _showScopeError;
		private java.util.Hashtable _repositories = new java.util.Hashtable();

		public CATSetting(CATEnvironment iEnv, bool iShowScopeError)
		{
			_env = iEnv;
			_showScopeError = iShowScopeError;
		}

		private java.util.Hashtable getRepository(string iRepository)
		{
			java.util.Hashtable rep = (java.util.Hashtable)_repositories.get(iRepository);
			if (rep != null)
				return rep;
			rep = new java.util.Hashtable();
			string file = findFile(iRepository);
			if (file != null)
				foreach (string line in File.ReadAllLines(file))
				{
					int eq = line.IndexOf('=');
					// eq > 0 skips lines with no '=' or with an empty key, and a '#' after leading
					// spaces marks a comment; for example "  #a=b" is skipped, while "a = b "
					// stores a→"b".
					if (eq > 0 && !line.TrimStart().StartsWith("#"))
						rep.put(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
				}
			else if (_showScopeError)
				java.lang.System.err.println("CATSetting: no setting file for repository [" + iRepository + "]");
			// An empty table is cached even when no file is found, so the scope error prints once
			// per repository and later lookups go straight to their defaults.
			_repositories.put(iRepository, rep);
			return rep;
		}

		private string findFile(string iRepository)
		{
			if (_env == null)
				return null;
			foreach (string var in new string[] { "CATUserSettingPath", "CATReferenceSettingPath" })
			{
				string path = _env.getValue(var, null);
				java.io.File f = path == null ? null : CATUtilities.searchFile(path, iRepository + EXTENSION);
				if (f != null)
					return f.getPath();
			}
			string install = _env.getValue("CATInstallPath", null);
			java.io.File file = install == null ? null : CATUtilities.searchFile(install, "resources/settings/" + iRepository + EXTENSION);
			return file == null ? null : file.getPath();
		}

		public virtual string getString(string iRepository, string iKey, string iDefault)
		{
			string v = (string)getRepository(iRepository).get(iKey);
			return v != null ? v : iDefault;
		}

		public virtual bool getBoolean(string iRepository, string iKey, bool iDefault)
		{
			string v = getString(iRepository, iKey, null);
			// Any value other than "true" (in any case) gives false; for example "yes" → false.
			return v == null ? iDefault : v.Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>Throws CATSettingException when the value is not a number.</summary>
		public virtual int getInt(string iRepository, string iKey, int iDefault)
		{
			string v = getString(iRepository, iKey, null);
			if (v == null)
				return iDefault;
			int i;
			// The value is trimmed first, so " 42 " parses to 42.
			if (!int.TryParse(v.Trim(), out i))
				throw new CATSettingException("Setting " + iRepository + "." + iKey + " is not an integer: " + v);
			return i;
		}
	}
}
