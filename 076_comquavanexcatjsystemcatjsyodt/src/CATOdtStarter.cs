/*
 * Entry point for an ODT run: reads the environment file named by the ODTEnvFile system property
 * into a Properties object. Depending on the ODTMode property, it then hands the arguments and
 * those properties to the remote or the local starter.
 */
using com.ms.vjsharp.cor;
using System;
using System.Runtime.CompilerServices;
namespace com.quavanex.catjsystem.catjsyodt
{
	public sealed class CATOdtStarter
	{
		public static void main(string[] args)
		{
			// Runs the static initializer of ObjectImpl before any other call in main.
			RuntimeHelpers.RunClassConstructor(typeof(com.ms.vjsharp.lang.ObjectImpl).TypeHandle);
			string envFilePath = java.lang.System.getProperty("ODTEnvFile");
			if (envFilePath == null)
			{
				java.lang.System.@out.println("Error: env. var. 'ODTEnvFile' missing. Use java parameter ODTEnvFile=[Environment file path]");
				// Exit code 129 marks a missing ODTEnvFile property, while the exit code 128 calls
				// below mark a file that cannot be found or read.
				java.lang.System.exit(129);
			}
			java.util.Properties properties = new java.util.Properties();
			try
			{
				java.io.File file = new java.io.File(envFilePath);
				java.io.BufferedReader bufferedReader = new java.io.BufferedReader(new java.io.InputStreamReader(new java.io.FileInputStream(file)));
				string line;
				while ((line = bufferedReader.readLine()) != null)
				{
					int separator;
					// Each line is split at its first '=', so "A=b=c" gives key "A" and value
					// "b=c"; lines without '=' are skipped, nothing is trimmed, and a later
					// duplicate key overwrites an earlier one.
					if ((separator = com.ms.vjsharp.lang.StringImpl.indexOf(line, '=')) >= 0)
					{
						string key = com.ms.vjsharp.lang.StringImpl.substring(line, 0, separator);
						string value = com.ms.vjsharp.lang.StringImpl.substring(line, separator + 1);
						properties.put(key, value);
					}
				}
			}
			catch (java.io.FileNotFoundException)
			{
				java.lang.System.@out.println("Error: could not find 'ODTEnvFile' file: '" + envFilePath + "'");
				java.lang.System.exit(128);
			}
			catch (java.io.IOException)
			{
				java.lang.System.@out.println("Error: while reading 'ODTEnvFile' file: '" + envFilePath + "'");
				java.lang.System.exit(128);
			}
			string odtMode = java.lang.System.getProperty("ODTMode");
			// Only "remote" in any letter case selects the remote starter; an unset or different
			// value falls back to the local one.
			if (odtMode != null && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(odtMode, "remote"))
			{
				CATRemoteOdtStarter.main(args, properties);
			}
			else
			{
				CATLocalOdtStarter.main(args, properties);
			}
			com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
