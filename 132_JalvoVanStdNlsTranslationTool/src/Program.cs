/*
 * Starts the translation utility and, if startup succeeds, runs MainForm. It first routes
 * unhandled exceptions to a warning box, shows a splash screen, then initializes the engine and
 * session from the ini file. Next it connects to a database, falling back to a database the user
 * picks, then logs in and creates the configuration client. The resulting objects are kept in
 * internal static fields.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using JalvoVan.Std.Windows.Forms.SplashScreen;
using SmGUISrv = JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using SmApplic = JalvoVan.Std.Interop.JalvoVan.SmApplic;
namespace JalvoVan.Std.Nls.TranslationTool
{
	public class Program
	{
		#region fields
		/// <summary>
		/// Passed to both Engine.Init and Session.Init, so the engine and the session read the same
		/// settings file.
		/// </summary>
		private const string JalvoVanIniFileName = "smteam32.ini";
		private const string SmartGUIServicesProgId = "SmGUISrv.SmGUIServices";
		/// <summary>
		/// Set once in Main and exposed internally so the rest of the assembly can share the
		/// session, GUI store, engine and configuration.
		/// </summary>
		internal static SmApplic.ISmSession Session;
		internal static SmGUISrv.ISmGUIStore SmGUIStore;
		internal static SmApplic.ISmEngine Engine;
		internal static JalvoVan.Std.SystemConfiguration.Service.Client.IConfiguration SystemConfiguration;
		#endregion //fields

		#region Constructors
		private Program()
		{
		}
		#endregion //Constructors
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		private static void Main() 
		{
			Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			SplashScreen splashScreen = new SplashScreen();
			splashScreen.ProgressBarCaption = "Loading Nls Translation Utility...";
			splashScreen.Show(SplashBitmapNames.TranslationUtility);

			Engine = new SmApplic.SmEngineClass();
			Session = new SmApplic.SmSessionClass();
			try
			{
				// The main form runs only if this flag is still false after all the startup steps.
				bool error = false;
				try
				{
					Engine.Init(JalvoVanIniFileName);
				}
				catch(System.Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					error = true;
				}
				if(!error)
				{
					Session.Init(Engine, "", JalvoVanIniFileName);
					Session.UseMultiLanguage = true;
      
 					SmGUISrv.SmGUIServices S = (SmGUISrv.SmGUIServices)Session.GetService(SmartGUIServicesProgId);

					SmGUIStore = (SmGUISrv.ISmGUIStore)S.GUIStore;
				
					try 
					{
						// First tries the first configured database with its stored password; on
						// any failure it hides the splash and lets the user select a database.
						Session.OpenDatabaseConnection(((SmApplic.ISmDatabase)Session.Engine.get_Databases(0)).Alias, ((SmApplic.ISmDatabase)Session.Engine.get_Databases(0)).Password, true);
					}
					catch
					{
						try
						{
							splashScreen.Hide();
							string db;
							string pswd;
							S.GUIStore.SelectDatabaseFromConfig(out db, out pswd);
							Session.OpenDatabaseConnection(db, pswd, false);
						}
						catch
						{
							error = true;
						}
					}
					try
					{
						splashScreen.Hide();
						// Login is attempted only when a connection was opened, and a refused
						// login sets the flag.
						if(!error)
							if(!S.GUIStore.Login())
								error = true;
						SystemConfiguration = JalvoVan.Std.SystemConfiguration.Service.Client.Configuration.Create(Session.USID);

					}
					catch(System.Exception ex)
					{
						System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
						error = true;
					}
				}
				if(!error)
				{
					System.Windows.Forms.Application.Run(new MainForm());
				}
				else
				{
					splashScreen.Hide();
				}
			}
			finally
			{
				// Runs however Main leaves the try, including after the main form closes, so the
				// session is closed and the engine terminated.
				splashScreen.Hide();
				Session.Close();
				Engine.Terminate();
			}
		}

		/// <summary>
		/// Both global handlers report the exception message through ShowError as a warning box.
		/// </summary>
		private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			ShowError(e.Exception.Message);

		}

		private static void CurrentDomain_UnhandledException(object sender, System.UnhandledExceptionEventArgs e)
		{
			ShowError((e.ExceptionObject as Exception).Message);
		}

		private static void ShowError(string message)
		{
			System.Windows.Forms.MessageBox.Show(message, "TranslationTool", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}
}
