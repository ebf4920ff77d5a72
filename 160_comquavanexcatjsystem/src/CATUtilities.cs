using System;
using System.IO;
using System.Text;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// File search over the install path list (several folders separated by ';', the first one
	/// holding a file wins) and string encoders.
	/// </summary>
	public sealed class CATUtilities
	{
		private static string[] split(string iPaths)
		{
			return iPaths == null ? new string[0] : iPaths.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>The first file iRelativePath found under one of the folders, or null.</summary>
		public static java.io.File searchFile(string iPaths, string iRelativePath)
		{
			// "/resources/..." is relative to each folder as well.
			iRelativePath = iRelativePath.TrimStart('/', '\\');
			foreach (string p in split(iPaths))
			{
				string f = Path.Combine(p, iRelativePath);
				if (File.Exists(f))
					return new java.io.File(f);
			}
			return null;
		}

		/// <summary>The files ending with iExtension in iSubDir of every folder, a name found twice kept once.</summary>
		public static java.io.File[] searchFiles(string iPaths, string iSubDir, string iExtension)
		{
			java.util.Vector found = new java.util.Vector();
			java.util.Hashtable names = new java.util.Hashtable();
			foreach (string p in split(iPaths))
			{
				string dir = Path.Combine(p, iSubDir);
				if (!Directory.Exists(dir))
					continue;
				string[] files = Directory.GetFiles(dir, "*" + iExtension);
				Array.Sort(files, StringComparer.Ordinal);
				foreach (string f in files)
				{
					string name = Path.GetFileName(f);
					if (names.get(name) != null)
						continue;
					names.put(name, name);
					found.addElement(new java.io.File(f));
				}
			}
			java.io.File[] ret = new java.io.File[found.size()];
			found.copyInto(ret);
			return ret;
		}

		/// <summary>Like searchFiles, giving the names without folder and extension.</summary>
		public static string[] searchFileNames(string iPaths, string iSubDir, string iExtension)
		{
			java.io.File[] files = searchFiles(iPaths, iSubDir, iExtension);
			string[] names = new string[files.Length];
			for (int i = 0; i < files.Length; i++)
			{
				string n = files[i].getName();
				names[i] = n.Substring(0, n.Length - iExtension.Length);
			}
			return names;
		}

		/// <summary>Escapes a string for a JavaScript string literal (either quote).</summary>
		public static string encodeToJsString(string iText)
		{
			if (iText == null)
				return "";
			StringBuilder sb = new StringBuilder(iText.Length);
			foreach (char c in iText)
			{
				switch (c)
				{
					case '\\': sb.Append("\\\\"); break;
					case '\'': sb.Append("\\'"); break;
					case '"': sb.Append("\\\""); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '<': sb.Append("\\x3C"); break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}

		/// <summary>UTF-8 bytes of the string as lowercase hexadecimal digits.</summary>
		public static string encodeToHexString(string iText)
		{
			StringBuilder sb = new StringBuilder();
			foreach (byte b in Encoding.UTF8.GetBytes(iText ?? ""))
				sb.Append(b.ToString("x2"));
			return sb.ToString();
		}

		public static string decodeFromHexString(string iHex)
		{
			byte[] b = new byte[iHex.Length / 2];
			for (int i = 0; i < b.Length; i++)
				b[i] = Convert.ToByte(iHex.Substring(2 * i, 2), 16);
			return Encoding.UTF8.GetString(b);
		}
	}
}
