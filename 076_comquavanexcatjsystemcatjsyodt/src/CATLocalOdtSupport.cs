/*
 * Implements ODT support for a run on the local machine. Properties come from JVM system
 * properties, and environment variables come from the Properties object passed in. Files are
 * opened directly on the local file system, and traces print to the console through CATTools.
 */
using com.ms.vjsharp.cor;
using System.Runtime.CompilerServices;
namespace com.quavanex.catjsystem.catjsyodt
{
	public class CATLocalOdtSupport : CATCommonOdtSupport
	{
		private java.util.Properties _env;

		public override int getMode()
		{
			return 1;
		}

		[JavaThrownExceptions("1;java/lang/RuntimeException;")]
		public CATLocalOdtSupport(CATSession iSession, java.util.Properties iEnv)
			: base(iSession)
		{
			_env = iEnv;
		}

		public override string getOdtName()
		{
			return getProperty("ODT_LOG_NAME");
		}

		/// <summary>
		/// Looks up the Properties given to the constructor, whereas getProperty below reads JVM
		/// system properties; the ADL_ODT_* directories therefore come from system properties, not
		/// from this map.
		/// </summary>
		public override string getenv(string iVarName)
		{
			return _env.getProperty(iVarName);
		}

		public override string getProperty(string iName)
		{
			return java.lang.System.getProperty(iName);
		}

		public override void activateTrace(string iTraceName)
		{
			com.quavanex.catjsystem.catjsymonitor.CATIMonitor cATIMonitor = com.quavanex.catjsystem.catjsymonitor.CATMonitorManager.@get(iTraceName);
			// Activation is requested only when isTracing(1) is false, so repeated calls leave an
			// already active trace alone.
			if (!cATIMonitor.isTracing(1))
			{
				com.quavanex.catjsystem.catjsymonitor.CATMonitorManager.activateTrace(iTraceName, true);
			}
		}

		[JavaThrownExceptions("1;java/io/FileNotFoundException;")]
		public override java.io.InputStream readFile(string iFileName)
		{
			return new java.io.FileInputStream(iFileName);
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		public override java.io.OutputStream writeFile(string iFileName)
		{
			java.io.File file = new java.io.File(iFileName);
			// Missing parent directories are created before the stream opens, so writing
			// "out/sub/a.txt" works when "out/sub" does not exist yet.
			java.io.File file2 = new java.io.File(file.getParent());
			if (!file2.exists())
			{
				file2.mkdirs();
			}
			return new java.io.FileOutputStream(file);
		}

		public override void printTrace(string iMessage)
		{
			CATTools.printLine(iMessage);
		}

		public override void printTitle(string iMessage)
		{
			java.lang.System.@out.println("");
			CATTools.printFramed(iMessage, true, true);
		}

		public override void printStack(string iMessage, java.lang.Throwable iThrow)
		{
			if (iMessage == null)
			{
				// A null message falls back to the throwable's own message, which is then framed
				// as the title above the unframed stack text.
				iMessage = iThrow.getMessage();
			}
			java.lang.System.@out.println("");
			CATTools.printFramed(iMessage, true, true);
			CATTools.printFramed(CATTools.getStack(iThrow), false, false);
		}
	}
}
