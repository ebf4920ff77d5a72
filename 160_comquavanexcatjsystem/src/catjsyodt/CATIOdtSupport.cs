namespace com.quavanex.catjsystem.catjsyodt
{
	/// <summary>A test (ODT) class run by the ODT starter: its public static run(CATIOdtSupport) is called.</summary>
	public interface CATIOdt
	{
	}

	/// <summary>File access of a test under its ADL_ODT_IN/OUT/TMP folders.</summary>
	public interface CATIFileAccess
	{
		java.io.InputStream readFile(string iFileName);
		java.io.OutputStream writeFile(string iFileName);
		java.io.InputStream readOdtInFile(string iFileName);
		java.io.OutputStream writeOdtOutFile(string iFileName);
		java.io.InputStream readOdtTmpFile(string iFileName);
		java.io.OutputStream writeOdtTmpFile(string iFileName);
	}

	/// <summary>What a running test is given: its session, its traces, its properties.</summary>
	public interface CATIOdtSupport
	{
		int getMode();
		string getOdtName();
		string getProperty(string iName);
		string getenv(string iVarName);
		string getFileSeparator();
		CATSession getSession();
		void printTrace(string iMessage);
		void printTitle(string iMessage);
		void printStack(string iMessage, java.lang.Throwable iThrow);
		void activateTrace(string iTraceName);
		void stop();
	}

	/// <summary>A service that prepares the server for a test, declared by resources/odtinit/*.XMLOdtInit.</summary>
	public interface CATIOdtInitService
	{
		void init(string iName, CATIOdtSupport iSupport);
	}
}
