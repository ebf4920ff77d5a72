using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem
{
	public partial class CATServer
	{
		/// <summary>CATSERVER_UP once the server manager has started it.</summary>
		public virtual int getServerStatus()
		{
			return getState();
		}
	}

	public partial class CATBrowserProperties
	{
		public virtual bool isWindows()
		{
			return _userAgent.IndexOf("Windows") >= 0 || _userAgent.IndexOf("Win32") >= 0;
		}
	}

	/// <summary>
	/// Server "CATJdgCmdDesc": the help and option links of a command, read from the command's message
	/// catalog (keys Help.URL and Option.Command), and their labels from the JDialogMessages catalog.
	/// </summary>
	public class CATCommandDescriptionServer : CATServer
	{
		private static string entry(CATSession iSession, string iCatalog, string iKey)
		{
			return (string)iSession.getMessageCatalog().getCatalog(iCatalog).get(iKey);
		}

		public virtual string getHelpURL(CATSession iSession, string iCatalog)
		{
			return entry(iSession, iCatalog, "Help.URL");
		}

		public virtual string getOption(CATSession iSession, string iCatalog)
		{
			return entry(iSession, iCatalog, "Option.Command");
		}

		public virtual string getHelpLabel(CATSession iSession)
		{
			return iSession.getMessageCatalog().get("JDialogMessages", "Help");
		}

		public virtual string getOptionLabel(CATSession iSession)
		{
			return iSession.getMessageCatalog().get("JDialogMessages", "Options");
		}
	}

	/// <summary>
	/// Server "CATAsyncCallback": how pages of dialogs refreshed from the server learn of changes,
	/// method 1 (a hidden frame polls the callback servlet) or 2 (the page reloads every interval
	/// milliseconds), from the environment values CATAsyncCallbackMethod and CATAsyncCallbackInterval.
	/// </summary>
	public class CATAsyncCallbackServer : CATServer
	{
		private int _method = 2;
		private int _interval = 10000;

		public override void init(CATEnvironment iEnv)
		{
			int.TryParse(iEnv.getValue("CATAsyncCallbackMethod", "2"), out _method);
			int.TryParse(iEnv.getValue("CATAsyncCallbackInterval", "10000"), out _interval);
		}

		public virtual int getMethod()
		{
			return _method;
		}

		public virtual int getInterval()
		{
			return _interval;
		}
	}
}
