using System.IO;

namespace com.quavanex.catjsystem
{
	// Added for 109 (PPR settings panels): writing a repository.
	public partial class CATSetting
	{
		public virtual void setString(string iRepository, string iKey, string iValue)
		{
			java.util.Hashtable rep = getRepository(iRepository);
			if (iValue == null)
				rep.remove(iKey);
			else
				rep.put(iKey, iValue.Replace("\r", "").Replace("\n", " "));
		}

		/// <summary>
		/// Writes the repository as key=value lines to the file it was read from, else into
		/// CATUserSettingPath (or &lt;CATInstallPath&gt;/resources/settings when none is set).
		/// </summary>
		public virtual void save(string iRepository)
		{
			string file = findFile(iRepository);
			if (file == null)
			{
				string dir = _env.getValue("CATUserSettingPath", null);
				if (dir == null)
					dir = Path.Combine(_env.getValue("CATInstallPath", ".").Split(';')[0], "resources/settings");
				Directory.CreateDirectory(dir);
				file = Path.Combine(dir, iRepository + EXTENSION);
			}
			java.util.Hashtable rep = getRepository(iRepository);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (java.util.Enumeration e = rep.keys(); e.hasMoreElements(); )
			{
				string key = (string)e.nextElement();
				sb.Append(key).Append('=').Append(rep.get(key)).Append('\n');
			}
			File.WriteAllText(file, sb.ToString());
		}
	}
}
