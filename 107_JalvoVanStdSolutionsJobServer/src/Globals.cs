using System;
using System.Data;
using System.IO;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

// The CAD jobs are internal to the job server; its tests run them as the job loop does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Enterprise.Tests")]

namespace JalvoVan.Std.Solutions.JobServer
{
    /// <summary>
    /// The job server's shared state: the session the jobs run in, the working folder, the CAD
    /// applications once started, the job object's attribute names and the log.
    /// </summary>
    public class Globals
    {
        // attributes of the job object
        public const string VBS_ON_CLASS_ID = "ON_CLASS_ID";
        public const string VBS_ON_OBJECT_ID = "ON_OBJECT_ID";
        public const string VBS_EXECUTING_SERVER = "EXECUTING_SERVER";
        public const string VBS_EMAIL_TO = "EMAIL_TO";
        public const string VBS_EMAIL_FROM = "EMAIL_FROM";
        public const string VBS_EMAIL_SUBJECT = "EMAIL_SUBJECT";
        public const string VBS_EMAIL_MESSAGE = "EMAIL_MESSAGE";
        // the executor that runs the job (AutoCad, SolidWorks, csMail) and its outcome
        public const string VBS_JOB_TYPE = "JOB_TYPE";
        public const string VBS_JOB_STATUS = "JOB_STATUS";
        public const string VBS_JOB_ERROR = "JOB_ERROR";
        // attributes of the electronic signature objects
        public const string VBS_DATE_TIME = "DATE_TIME";
        public const string VBS_ES_OBJECT_ID = "ES_OBJECT_ID";
        public const string VBS_ES_CLASS_ID = "ES_CLASS_ID";
        public const string ST_EXT_FORMATE = "dd/MM/yyyy HH:mm:ss";

        public static ISmSession SmGlobalSession;
        public static string WorkDirecroty = "";
        public static string ExecutingServerName = "";
        public static string MachineName = Environment.MachineName;
        public static object m_autoCadObject;
        public static object m_solidWorksObject;
        /// <summary>The methods and parameters a custom job must have (icustomjobs.xml).</summary>
        public static DataTable ICustomJobInfo;
        /// <summary>The job server's log file; without one the lines go to the console.</summary>
        public static string LogFileName;

        public static void WriteToLog(string text)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text;
            if (string.IsNullOrEmpty(LogFileName))
                Console.WriteLine(line);
            else
                File.AppendAllText(LogFileName, line + Environment.NewLine);
        }

        public static bool CheckExistence(string className, out ISmClass smClass)
        {
            smClass = SmGlobalSession.MetaInfo.get_SmClassByName(className);
            return smClass != null;
        }
    }
}
