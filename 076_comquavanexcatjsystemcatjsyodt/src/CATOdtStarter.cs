using com.ms.vjsharp.cor;
using System;
using System.Runtime.CompilerServices;
namespace com.quavanex.catjsystem.catjsyodt
{
	public sealed class CATOdtStarter
	{
		/// <summary>
		/// Reads the file named by the ODTEnvFile system property and then hands off to remote or
		/// local start depending on ODTMode.
		/// </summary>
		public static void main(string[] args)
		{
			// Runs the runtime's object support static setup before any library call.
			RuntimeHelpers.RunClassConstructor(typeof(com.ms.vjsharp.lang.ObjectImpl).TypeHandle);
			string text = java.lang.System.getProperty("ODTEnvFile");
			if (text == null)
			{
				java.lang.System.@out.println("Error: env. var. 'ODTEnvFile' missing. Use java parameter ODTEnvFile=[Environment file path]");
				// Exit codes: 129 means the property is missing, 128 means the file could not be
				// found or read.
				java.lang.System.exit(129);
			}
			java.util.Properties properties = new java.util.Properties();
			try
			{
				java.io.File file = new java.io.File(text);
				java.io.BufferedReader bufferedReader = new java.io.BufferedReader(new java.io.InputStreamReader(new java.io.FileInputStream(file)));
				string text2;
				while ((text2 = bufferedReader.readLine()) != null)
				{
					int num;
					// Splits each line at the first '=', so values may contain '='. Lines without
					// '=' are skipped, and a later duplicate key overwrites an earlier one.
					if ((num = com.ms.vjsharp.lang.StringImpl.indexOf(text2, '=')) >= 0)
					{
						string key = com.ms.vjsharp.lang.StringImpl.substring(text2, 0, num);
						string value = com.ms.vjsharp.lang.StringImpl.substring(text2, num + 1);
						properties.put(key, value);
					}
				}
			}
			catch (java.io.FileNotFoundException)
			{
				java.lang.System.@out.println("Error: could not find 'ODTEnvFile' file: '" + text + "'");
				java.lang.System.exit(128);
			}
			catch (java.io.IOException)
			{
				java.lang.System.@out.println("Error: while reading 'ODTEnvFile' file: '" + text + "'");
				java.lang.System.exit(128);
			}
			string text3 = java.lang.System.getProperty("ODTMode");
			// Any ODTMode other than "remote", in any case, including none at all, selects local
			// mode.
			if (text3 != null && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(text3, "remote"))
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
