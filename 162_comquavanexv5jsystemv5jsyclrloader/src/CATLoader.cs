using System;
using System.IO;
using System.Reflection;

namespace com.quavanex.v5jsystem.v5jsyclrloader
{
	/// <summary>
	/// Loads the framework's assemblies for 002's Loader: createInstance(dll, type) takes the
	/// assembly from the web application's bin folder, else from the folders of CATInstallPath
	/// (code/clr, then code/bin; the first holding it wins), and makes an object of the type.
	/// With CATJsyClrLoaderDebug=true each load is written to the console.
	/// </summary>
	public class CATLoader
	{
		public object createInstance(string iDllName, string iTypeName)
		{
			string file = find(iDllName);
			if (file == null)
				throw new FileNotFoundException("V5JsyClrLoader: " + iDllName + " not found", iDllName);
			if ("true".Equals(Environment.GetEnvironmentVariable("CATJsyClrLoaderDebug")))
				Console.WriteLine("V5JsyClrLoader: " + iTypeName + " from " + file);
			return Assembly.LoadFrom(file).CreateInstance(iTypeName, false);
		}

		private static string find(string iDllName)
		{
			string bin = AppDomain.CurrentDomain.RelativeSearchPath ?? AppDomain.CurrentDomain.BaseDirectory;
			foreach (string dir in bin.Split(';'))
				if (File.Exists(Path.Combine(dir, iDllName)))
					return Path.Combine(dir, iDllName);
			string paths = Environment.GetEnvironmentVariable("CATInstallPath") ?? "";
			foreach (string p in paths.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
				foreach (string sub in new string[] { "code/clr", "code/bin" })
				{
					string f = Path.Combine(Path.Combine(p, sub), iDllName);
					if (File.Exists(f))
						return f;
				}
			return null;
		}
	}
}
