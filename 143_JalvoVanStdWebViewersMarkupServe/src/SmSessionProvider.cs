/*
 * Keeps one engine and a table of sessions keyed by user id, both static and shared by every
 * caller in the process. GetInstance builds the engine on first use, then returns the cached
 * session for an id or creates one. To create one, it authorizes on the engine, inits the session,
 * opens the engine's first database and validates the user. A session that fails validation is
 * dropped again.
 */
using System;
using System.Web;
using System.Collections;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;

using JalvoVan.Std.Web.Viewers.Markup.Helpers;

namespace JalvoVan.Std.Web.Viewers.Markup.Server
{
	public class SmSessionProvider
	{
		/// <summary>
		/// Maps user id to session; after a failed creation a key can hold null, which GetInstance
		/// treats as absent.
		/// </summary>
		private static Hashtable smSessions = new Hashtable();
		private static SmFreeThreadedEngine smFreeThreadedEngine = null;
		private static object lockObject = new object();
		private static string AuthenticationPassword = "<authentication-password>";

		private SmSessionProvider()
		{
		}

		public static ISmSession GetInstance(string usid)
		{
			lock (lockObject)
			{
				// The engine is built once; if InitEngine fails the field stays null, so the next
				// call tries again.
				if (smFreeThreadedEngine == null && InitEngine() == false)
				{
					return null;
				}
			}
            
			lock (lockObject)
			{
				if (smSessions[usid] == null)
				{
					if (CreateNewSession(usid) == false)
					{
						return null;
					}
				}
				return smSessions[usid] as ISmSession;
			}
		}

		public static ISmSession GetInstance(string usid, bool createNewSession)
		{
			lock (lockObject)
			{
				if (smFreeThreadedEngine == null && InitEngine() == false)
				{
					return null;
				}
			}
            
			// With createNewSession false, a missing entry yields null without creating a session.
			if (smSessions[usid] == null)
			{
				if (createNewSession && CreateNewSession(usid) == false)
				{
					return null;
				}
			}
			return smSessions[usid] as ISmSession;
		}

		public static void RemoveSession(string usid)
		{
			try
			{
				if (smFreeThreadedEngine != null && smSessions.ContainsKey(usid))
				{
					object smSession = smSessions[usid];
					// The entry leaves the table before Close, so a Close that throws still
					// removes it; the exception is logged and the COM release is skipped.
					smSessions.Remove(usid);
					((ISmSession)smSession).Close();
					// Only a COM session holds a reference to release (the PLM stand-in's sessions are managed objects).
					if (Marshal.IsComObject(smSession)) Marshal.ReleaseComObject(smSession);
				}
			}
			catch(Exception ex)
			{
				HelperFunctions.LogErrorWithStack(ex.Message, ex.StackTrace);
			}
		}

		private static bool SwitchUser(string usid)
		{
			try
			{
				((ISmRawSession)smSessions[usid]).ValidateUser(usid);
				// Success is read back from UserLoggedOn after ValidateUser, not taken from the
				// call itself.
				return ((ISmSession)smSessions[usid]).UserLoggedOn;
			}
			catch (Exception ex)
			{	
				HelperFunctions.LogErrorWithStack(ex.Message, ex.StackTrace);
				return false;
			}
		}

		private static bool CreateNewSession(string usid)
		{
			try
			{
				smSessions[usid] = new SmSessionClass();

				ISmRawEngine engine = (ISmRawEngine)smFreeThreadedEngine;
				((ISmEngine)smFreeThreadedEngine).AuthorizeAccess(AuthenticationPassword);

				((ISmSession)smSessions[usid]).Init((ISmEngine)smFreeThreadedEngine, engine.ApplicationName, ((ISmEngine)smFreeThreadedEngine).ConfigurationName);

				// The connection always uses the engine's first configured database, with its
				// stored alias and password.
				ISmDatabase database = ((ISmEngine)smFreeThreadedEngine).get_Databases(0);
				string alias = database.Alias;
				string password = database.Password;

				((ISmSession)smSessions[usid]).OpenDatabaseConnection(alias, password, true);

				if (SwitchUser(usid))
				{
					return true;
				}
				RemoveSession(usid);
				return false;
			}
			catch (Exception ex)
			{
				HelperFunctions.LogErrorWithStack(ex.Message, ex.StackTrace);
				// Stores null under the key rather than removing it; the null check in GetInstance
				// still passes, so a later call retries creation.
				smSessions[usid] = null;
				return false;
			}
		}

		private static bool InitEngine()
		{
			try
			{
				smFreeThreadedEngine = new SmFreeThreadedEngineClass();
				ISmRawEngine engine = (ISmRawEngine)smFreeThreadedEngine;
				((ISmEngine)smFreeThreadedEngine).Init("SMTEAM32.INI");

				((ISmEngine)smFreeThreadedEngine).ServerMode = true;
				engine.ApplicationName = "{E91C73A1-5E3F-11D5-85A8-00104B07477C}";

				return true;
			}
			catch (Exception ex)
			{
				HelperFunctions.LogErrorWithStack(ex.Message, ex.StackTrace);
				smFreeThreadedEngine = null;
				return false;
			}
		}
	}
}
