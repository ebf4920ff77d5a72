/*
 * Provides the shared base for ODT support objects: subclasses supply property lookup, raw file
 * streams, trace printing and environment access, and this base turns those into reads and writes
 * under the input, output and temporary directories. Each directory comes from a property
 * (ADL_ODT_IN, ADL_ODT_OUT or ADL_ODT_TMP) read through getProperty. That directory is joined to
 * the file name with the file.separator property and the resulting path is passed to readFile or
 * writeFile. The session given to the constructor is kept for getSession.
 */
using com.ms.vjsharp.cor;
using System.Runtime.CompilerServices;
namespace com.quavanex.catjsystem.catjsyodt
{
	[JavaInterfaces("2;com/quavanex/catjsystem/catjsyodt/CATIOdtSupport;com/quavanex/catjsystem/catjsyodt/CATIFileAccess;")]
	public abstract class CATCommonOdtSupport : CATIOdtSupport, CATIFileAccess
	{
		/// <summary>
		/// Set once by the constructor and never replaced in this class.
		/// </summary>
		private CATSession _session;

		public abstract int getMode();

		public virtual string getFileSeparator()
		{
			// Goes through the overridable getProperty, so a subclass that resolves properties
			// elsewhere also changes the separator used by every ODT path built below.
			return getProperty("file.separator");
		}

		public abstract string getProperty(string iName);

		/// <summary>
		/// Does nothing here; overriding it is optional.
		/// </summary>
		public virtual void stop()
		{
		}

		public virtual CATSession getSession()
		{
			return _session;
		}

		public virtual string getOdtName()
		{
			return getProperty("ODT_LOG_NAME");
		}

		[JavaThrownExceptions("1;java/io/FileNotFoundException;")]
		public abstract java.io.InputStream readFile(string iFileName);

		[JavaThrownExceptions("1;java/io/IOException;")]
		public abstract java.io.OutputStream writeFile(string iFileName);

		[JavaThrownExceptions("1;java/io/FileNotFoundException;")]
		public virtual java.io.InputStream readOdtInFile(string iFileName)
		{
			// A missing directory property is reported through printTrace and yields null rather
			// than an exception, so callers must check the returned stream for null.
			string value = getProperty("ADL_ODT_IN");
			if (value == null)
			{
				printTrace("Error: env. var. 'ADL_ODT_IN' missing. Use java parameter ADL_ODT_IN=[input Adele directory]");
				return null;
			}
			// For example, ADL_ODT_IN "in", separator "/" and name "a.xml" open "in/a.xml"; the
			// directory value is not checked, so one already ending in a separator gives a doubled
			// separator.
			return readFile(value + getFileSeparator() + iFileName);
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual java.io.OutputStream writeOdtOutFile(string iFileName)
		{
			string value = getProperty("ADL_ODT_OUT");
			if (value == null)
			{
				printTrace("Error: env. var. 'ADL_ODT_OUT' missing. Use java parameter ADL_ODT_OUT=[output Adele directory]");
				return null;
			}
			return writeFile(value + getFileSeparator() + iFileName);
		}

		[JavaThrownExceptions("1;java/io/FileNotFoundException;")]
		public virtual java.io.InputStream readOdtTmpFile(string iFileName)
		{
			string value = getProperty("ADL_ODT_TMP");
			if (value == null)
			{
				printTrace("Error: env. var. 'ADL_ODT_TMP' missing. Use java parameter ADL_ODT_TMP=[temporary Adele directory]");
				return null;
			}
			// Reading and writing temporary files share the single ADL_ODT_TMP property, so a file
			// written by writeOdtTmpFile can be read back by the same name with readOdtTmpFile.
			return readFile(value + getFileSeparator() + iFileName);
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual java.io.OutputStream writeOdtTmpFile(string iFileName)
		{
			string value = getProperty("ADL_ODT_TMP");
			if (value == null)
			{
				printTrace("Error: env. var. 'ADL_ODT_TMP' missing. Use java parameter ADL_ODT_TMP=[temporary Adele directory]");
				return null;
			}
			return writeFile(value + getFileSeparator() + iFileName);
		}

		public abstract void printTrace(string iMessage);

		public abstract void printTitle(string iMessage);

		public abstract void printStack(string iMessage, java.lang.Throwable iThrow);

		public abstract void activateTrace(string iTraceName);

		public abstract string getenv(string iVarName);

		public CATCommonOdtSupport(CATSession iSession)
		{
			_session = iSession;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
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
