/*
 * Runs, in one pass, the PLM jobs assigned to one server. Main checks the command line and fills
 * the shared Globals (log file, Work folder, server name, custom job table, session and CAD
 * application objects) before any job runs. It then logs on, queries the Job class for this
 * server's jobs whose status is still empty, and sends each job to a built-in executor or a custom
 * assembly chosen by its JOB_TYPE. Every job's status and error are written back to the job and to
 * the log.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Solutions.JobServer
{
    /// <summary>
    /// The job server: logs on to the PLM database, takes the jobs waiting for this server and runs each
    /// through the executor its type names, writing the outcome on the job and to the log.
    /// </summary>
    internal static class Program
    {
        private const string ConfigurationName = "SMTEAM32.INI";
        private const string JobClassName = "Job";

        /// <summary>JalvoVan.Std.Solutions.JobServer.exe database user password [server name]</summary>
        private static int Main(string[] args)
        {
            // With fewer than three arguments the program exits with code 2 before touching
            // anything; a fourth argument is optional.
            if (args.Length < 3)
            {
                Console.WriteLine("usage: JalvoVan.Std.Solutions.JobServer.exe database user password [server name]");
                return 2;
            }
            // The CAD interop (AutoCad.dll, Sldworks.dll, SmDeskCommandCaller.dll) is loaded from the job server's folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // These paths are built after the current directory is set, so the log, the Work
            // folder and icustomjobs.xml all lie in the job server's folder.
            Globals.LogFileName = Path.Combine(Environment.CurrentDirectory, "JobServer.log");
            Globals.WorkDirecroty = Path.Combine(Environment.CurrentDirectory, "Work");
            Directory.CreateDirectory(Globals.WorkDirecroty);
            // Without a fourth argument the machine name is used; it must equal the job's
            // EXECUTING_SERVER for the job to be picked.
            Globals.ExecutingServerName = args.Length > 3 ? args[3] : Globals.MachineName;
            DataSet customJobs = new DataSet();
            customJobs.ReadXml("icustomjobs.xml");
            // Only the first table of icustomjobs.xml is kept.
            Globals.ICustomJobInfo = customJobs.Tables[0];

            ISmEngine engine = new SmEngineClass();
            engine.Init(ConfigurationName);
            ISmSession session = engine.CreateSession("JalvoVan.Std.Solutions.JobServer", ConfigurationName);
            // The loop ends once a database whose alias matches args[0] (case ignored) has been
            // opened and session.Database is set; args[1] and args[2] are the user and password.
            for (int i = 0; i < engine.DatabasesCount && session.Database == null; i++)
            {
                if (string.Equals(engine.get_Databases(i).Alias, args[0], StringComparison.OrdinalIgnoreCase))
                {
                    session.UserLogin(args[1], args[2]);
                    session.OpenDatabaseConnection(args[0], engine.get_Databases(i).Password, false);
                }
            }
            // With no matching alias the run aborts with an exception rather than an exit code.
            if (session.Database == null)
                throw new ArgumentException("No database " + args[0] + " in " + ConfigurationName);
            // This must be set before CheckExistence, which looks the class up through
            // Globals.SmGlobalSession.
            Globals.SmGlobalSession = session;
            // Mono has no running-object table: the job server hands the jobs the CAD applications (the stand-ins)
            // that Marshal.GetActiveObject would find running.
            Globals.m_autoCadObject = new global::AutoCad.Application();
            Globals.m_solidWorksObject = new Sldworks.application();

            ISmClass jobClass;
            if (!Globals.CheckExistence(JobClassName, out jobClass))
                throw new ArgumentException("No class " + JobClassName + " in " + args[0]);
            ISmQuery query = session.ObjectStore.NewQuery();
            query.QueryDefinition.Roles.Add(jobClass.ClassId, "F");
            // Only this server's jobs with a null JOB_STATUS are selected, so jobs already marked
            // Done or Failed are not run again.
            query.QueryDefinition.Where.Add("", Globals.VBS_EXECUTING_SERVER, "=", Globals.ExecutingServerName, false, "F");
            query.QueryDefinition.Where.Add("AND", Globals.VBS_JOB_STATUS, "IS NULL", null, false, "F");
            query.Run();
            Globals.WriteToLog(query.QueryResult.RecordCount + " jobs for " + Globals.ExecutingServerName);

            // This one-record list carrying WORK_DIR is passed to every executor.
            SmRecordList parameters = new SmRecordListClass();
            parameters.AddHeader("WORK_DIR", 255, SmDataTypesEnum.SM_DT_STRING);
            parameters.set_Value("WORK_DIR", parameters.AddRecord(), Globals.WorkDirecroty);
            SmLogFile log = new SmLogFileClass();
            log.SetUp(Globals.LogFileName);
            for (int i = 0; i < query.QueryResult.RecordCount; i++)
            {
                // The job object is fetched by the OBJECT_ID of its query record.
                ISmObject job = session.ObjectStore.RetrieveObject(jobClass.ClassId, query.QueryResult.GetRecord(i).get_ValueAsInteger("OBJECT_ID"));
                string jobType = job.Data.get_ValueAsString(Globals.VBS_JOB_TYPE);
                string errorInfo;
                bool done;
                try
                {
                    switch (jobType)
                    {
                        case "AutoCad": done = new AutoCad().ExecuteJob(job, out errorInfo, parameters); break;
                        case "SolidWorks": done = new SolidWorks().ExecuteJob(job, out errorInfo, parameters); break;
                        case "csMail": done = new csMail().ExecuteJob(job, out errorInfo, parameters); break;
                        default:
                            // A custom job, named "Assembly.Type" (the assembly beside the job server).
                            Assembly assembly;
                            Type type;
                            // Any JOB_TYPE other than the three built-in names is loaded as a
                            // custom job from the job server's folder.
                            done = new csUtil().LoadCustomJobAssembly(jobType, out errorInfo, out assembly, out type, Environment.CurrentDirectory);
                            if (done)
                            {
                                ICustomJob customJob = (ICustomJob)Activator.CreateInstance(type);
                                // The && operator runs ExecuteJob only when IsAvailable returns
                                // true.
                                done = customJob.IsAvailable(ref errorInfo) && customJob.ExecuteJob(ref job, ref errorInfo, ref log, ref parameters);
                            }
                            break;
                    }
                }
                catch (Exception e)
                {
                    // An exception from any executor marks only this job as Failed, with the
                    // exception message; the loop goes on with the next job.
                    done = false;
                    errorInfo = e.Message;
                }
                // A status is written for every job, so the job no longer matches the IS NULL
                // condition on the next run.
                job.set_Value(Globals.VBS_JOB_STATUS, done ? "Done" : "Failed");
                job.set_Value(Globals.VBS_JOB_ERROR, errorInfo);
                job.UpdateEx(session.ObjectStore.DefaultBehavior);
                Globals.WriteToLog("Job " + job.ObjectId + " (" + jobType + "): " + job.Data.get_ValueAsString(Globals.VBS_JOB_STATUS) + (done ? "" : ": " + errorInfo));
            }
            // The logoff is reached only if no exception escaped the setup steps above.
            session.UserLogoff();
            return 0;
        }
    }
}
