using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.enovtranslationservices.msg;
using com.quavanex.enovtranslationservices.utils;

namespace com.quavanex.enovtranslationservices
{
	/// <summary>
	/// Manages requests. 
	/// Parses each message and hands it to a response manager, which fills the response.
	/// Starts the checker that works on the stack of requests.
	/// </summary>
	public class ENOVTranslationServlet : ENOVTranslationBaseServlet
	{
		private ENOVTranslationStack stack;
		private ENOVTranslationStackChecker checker;
		private CATEnvironment curEnv;
		private CATSession curSession;
		private System.String destinationDirectory;
		private char separator;

		/// <summary>
		/// 1 Parse the XML
		/// 2 If the document cannot be read, adds a bad request error to the message
		/// 3 Otherwise lets a ENOVDTUResponseManager build the response
		/// </summary>
		/// <param name="XMLMessage">the XML Message</param>
		/// <param name="message">the message</param>
		/// <param name="parser">the parser</param>
		public override void getResponse(System.String XMLMessage, ENOVTranslationServerResponse message, ENOVTranslationParser parser)
		{
			// The parser is built before the try block so that parse failures below can be
			// reported as a bad request instead of escaping.
			ENOVTranslationServicesParser p = new ENOVTranslationServicesParser();
			// The request's session gets the store path its replies are written to.
			curSession = CATSession.getCurrentSession();
			setSettings();
			try
			{

				p.parse(XMLMessage);
				if (p.isDocNull())
				{
					// An unreadable document still gets a reply; the error is written into the
					// response and no response manager is created.
					message.addError(ENOVTranslationServerResponse.ERROR_BAD_REQUEST);
					return;
				}
				// The shared stack is handed over so that the response manager can queue
				// conversion jobs for the background checker thread.
				ENOVDTUResponseManager m = new ENOVDTUResponseManager(XMLMessage, message, parser, curSession, stack);
				m.getResponse();
			}
			catch (java.io.IOException e)
			{
				message.addError(ENOVTranslationServerResponse.ERROR_BAD_REQUEST);
				return;
			}
			catch (org.xml.sax.SAXException e)
			{
				message.addError(ENOVTranslationServerResponse.ERROR_BAD_REQUEST);
				return;
			}
			catch (com.quavanex.enovtranslationservices.exceptions.ResponseException e)
			{
				// A ResponseException carries its own error code, which becomes the reply's error
				// instead of the generic bad request.
				System.Console.Out.WriteLine("ResponseException of type " + e.getType());
				message.addError(e.getType());
				e.printStackTrace();
				return;
			}

			return;

		}

		/// <summary>
		/// Stores the environment, applies the settings and starts a thread on the checker
		/// </summary>
		public override void init(CATEnvironment iEnv)
		{
			curEnv =iEnv;
			// Settings are applied before the checker thread starts.
			setSettings();
			startThread();
		}

		/// <summary>
		/// Starts a thread with the checker runnable.
		/// </summary>
		public override void  startThread()
		{
			java.lang.Thread thread = new java.lang.Thread(checker);
			thread.start();
		}

		/// <summary>
		/// Sets the session properties
		/// </summary>
		public override void setSettings()
		{
			CATSetting setting = new CATSetting(curEnv, true);
			try
			{
				destinationDirectory = setting.getString("TranslationService", "TSStorePath", "");
				if (destinationDirectory != null && destinationDirectory.Equals("") == false)
				{
					// A trailing separator is added once, so that later code can append file names
					// directly, e.g. "C:\store" becomes "C:\store\".
					if (destinationDirectory[destinationDirectory.Length - 1] != separator)
						destinationDirectory = destinationDirectory + separator;
				}
				else
				{
					// A null or missing store path is normalised to the empty string, so the
					// property below is never set to null.
					destinationDirectory = "";
				}
			}
			catch (com.quavanex.catjsystem.catjsysetting.CATSettingException e)
			{
				destinationDirectory = "";
			}
			// The property is only written when a session exists (none while init runs).
			if (curSession != null)
				curSession.setProperty("TSStorePath", destinationDirectory);
		}
		/// <summary>
		/// The Constructor initializes a ENOVTranslationStack and a ENOVTranslationStackChecker.
		/// </summary>
		public ENOVTranslationServlet():base()
		{
			stack = new ENOVTranslationStack();
			checker = new ENOVTranslationStackChecker(stack);
			// The separator must be set before init runs, because setSettings compares the store
			// path against it.
			separator = System.IO.Path.DirectorySeparatorChar;
		}
	}
}
