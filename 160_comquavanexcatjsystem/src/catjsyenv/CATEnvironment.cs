/*
 * Builds named environments. load starts from every process variable, then lines of the first
 * matching .CATEnv file override them. getEnvironment caches one instance per name under a lock,
 * while load builds a fresh one on each call.
 */
using System;
using System.IO;

namespace com.quavanex.catjsystem.catjsyenv
{
	/// <summary>
	/// A named set of NAME=value pairs. The process environment gives the defaults (CATInstallPath
	/// among them); the environment file &lt;CATInstallPath&gt;/resources/env/&lt;name&gt;.CATEnv overrides them.
	/// </summary>
	public partial class CATEnvironment
	{
		public const string SUBDIR = "resources/env";
		public const string EXTENSION = ".CATEnv";

		private string _name;
		private java.util.Hashtable _values = new java.util.Hashtable();

		public CATEnvironment(string iName)
		{
			_name = iName;
		}

		private static java.util.Hashtable _environments = new java.util.Hashtable();

		/// <summary>The environment iName, loaded once.</summary>
		public static CATEnvironment getEnvironment(string iName)
		{
			lock (_environments)
			{
				CATEnvironment env = (CATEnvironment)_environments.get(iName);
				if (env == null)
					_environments.put(iName, env = load(iName));
				return env;
			}
		}

		/// <summary>Builds the environment iName from the process environment and its file.</summary>
		public static CATEnvironment load(string iName)
		{
			CATEnvironment env = new CATEnvironment(iName);
			foreach (System.Collections.DictionaryEntry e in Environment.GetEnvironmentVariables())
				env.setValue((string)e.Key, (string)e.Value);
			string installPath = env.getValue("CATInstallPath", null);
			// CATInstallPath must already come from the process environment, since the file is
			// looked up through it.
			java.io.File file = installPath == null ? null : CATUtilities.searchFile(installPath, SUBDIR + "/" + iName + EXTENSION);
			if (file != null)
				foreach (string line in File.ReadAllLines(file.getPath()))
				{
					int eq = line.IndexOf('=');
					// A line with no '=', or starting with '=', or starting with '#', is skipped.
					// " PORT = 8080 " sets PORT to "8080".
					if (eq > 0 && !line.TrimStart().StartsWith("#"))
						env.setValue(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
				}
			return env;
		}

		public virtual string getName()
		{
			return _name;
		}

		public virtual string getValue(string iName, string iDefault)
		{
			string v = (string)_values.get(iName);
			return v != null ? v : iDefault;
		}

		public virtual string getValue(string iName)
		{
			return getValue(iName, null);
		}

		public virtual void setValue(string iName, string iValue)
		{
			// A null value removes the name, so getValue then returns its default.
			if (iValue == null)
				_values.remove(iName);
			else
				_values.put(iName, iValue);
		}

		public override string ToString()
		{
			return "CATEnvironment[" + _name + "]";
		}
	}
}
