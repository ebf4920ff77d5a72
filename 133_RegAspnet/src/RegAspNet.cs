/*
 * Finds or records the ASP.NET install path in the local machine registry, keyed by the file
 * version of the assembly holding HttpRuntime. An existing version key's Path value is read;
 * otherwise the missing keys are created and Path and DllFullPath are written. Any failure sets
 * exit code -1.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.Win32;
using System.Web;

namespace RegAspnet
{
	public class RegAspnet
	{
		private const string aspNetKeyName = @"Software\Microsoft\ASP.NET";
		public static void Main(string[] arguments)
		{
			// The returned path is discarded, so the registry writes and the exit code are the
			// program's only output.
			GetInstallPathAndConfigureAspNetIfNeeded();
		} // Main

		private static string GetInstallPathAndConfigureAspNetIfNeeded()
		{
			string aspNetPath = null; // This is the value we'll return to the caller
			// Try to open the Software\Microsoft\ASP.NET key
			RegistryKey rootKey = null;
			RegistryKey installedVersionKey = null;
			RegistryKey namgenFxKey = null;
			try
			{
				try
				{
					// Get the root runtime version from our assembly path
					string version = FileVersionInfo.GetVersionInfo(
						typeof(HttpRuntime).Module.FullyQualifiedName).FileVersion;
					string aspNetVersionKeyName = @"Software\Microsoft\ASP.NET\" + version;
					installedVersionKey = Registry.LocalMachine.OpenSubKey(aspNetVersionKeyName);
					if (installedVersionKey != null)
					{
						aspNetPath = (string)installedVersionKey.GetValue("Path");
					}
					else
					{
						// Create the following key if needed:
						rootKey = Registry.LocalMachine.OpenSubKey(aspNetKeyName);
						if (rootKey == null)
						{
							rootKey = Registry.LocalMachine.CreateSubKey(aspNetKeyName);
							rootKey.SetValue("RootVer", version);
						}
						string aspVersion = "v" + version.Substring(0, version.LastIndexOf('.'));
						namgenFxKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\.NETFramework");
						string installRoot = (string)namgenFxKey.GetValue("InstallRoot");
						// A trailing backslash is trimmed so joining with "\" below does not
						// double the separator.
						if ( installRoot.EndsWith("\\")) {
							installRoot = installRoot.Substring(0,installRoot.Length-1);
						}
						installedVersionKey = Registry.LocalMachine.CreateSubKey(aspNetVersionKeyName);

						aspNetPath = installRoot + @"\" + aspVersion;
						installedVersionKey.SetValue("Path", aspNetPath);
						installedVersionKey.SetValue("DllFullPath", aspNetPath + @"\aspnet_isapi.dll");
					} // if
				}
				catch
				{
					// Any exception is swallowed here, and the method still returns whatever
					// aspNetPath held.
					Environment.ExitCode = -1;
				}
			}
			finally
			{
				// Only opened keys are closed, so a failure partway through still releases those
				// already opened.
				if ( installedVersionKey != null ) installedVersionKey.Close();
				if ( rootKey != null ) rootKey.Close();
				if ( namgenFxKey != null ) namgenFxKey.Close();
			}

			return aspNetPath;
		} // GetInstallPathAndConfigureAspNetIfNeeded
	} // class RegAspnet
} // namespace RegAspnet
