/*
 * Writes an environment's NAME=value pairs to a file that load reads back. CATEnvException wraps
 * failures.
 */
using System.IO;

namespace com.quavanex.catjsystem.catjsyenv
{
	/// <summary>Writing an environment: its NAME=value pairs into &lt;first CATInstallPath folder&gt;/resources/env/&lt;name&gt;.CATEnv.</summary>
	public partial class CATEnvironment
	{
		public virtual void save()
		{
			string install = getValue("CATInstallPath", null);
			if (install == null)
				throw new CATEnvException("No CATInstallPath to save environment " + _name);
			// Only the first folder of a ';' list is used: "C:\a;C:\b" writes to
			// C:\a\resources/env.
			string dir = Path.Combine(install.Split(';')[0], SUBDIR);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// Every pair is written, including the values load copied from the process
			// environment.
			for (java.util.Enumeration e = _values.keys(); e.hasMoreElements(); )
			{
				string key = (string)e.nextElement();
				sb.Append(key).Append('=').Append(_values.get(key)).Append('\n');
			}
			try
			{
				Directory.CreateDirectory(dir);
				File.WriteAllText(Path.Combine(dir, _name + EXTENSION), sb.ToString());
			}
			catch (IOException e)
			{
				throw new CATEnvException(e.Message);
			}
		}
	}

	public class CATEnvException : java.lang.Exception
	{
		public CATEnvException(string iMessage) : base(iMessage)
		{
		}
	}
}
