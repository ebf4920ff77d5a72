/*
 * Tests the job server's entry point, its mail job, a folder check and SolidWorks availability,
 * plus a one-shot SMTP listener used by the mail test. The two end-to-end tests register a host
 * database whose Content callback builds users, classes and job records. They invoke the
 * assembly's entry point with alias, login, password and server name, then read each job back
 * through the global session to check its status, its error and the log file. Job() builds a bare
 * session with the SMTP server setting and makes it global before creating a job object. Custom
 * jobs are named by type and must implement ICustomJob.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Solutions.JobServer;
using Xunit;

namespace Enterprise.Tests.Part107
{
    /// <summary>An SMTP server on 127.0.0.1:25 that takes one message and keeps its dialogue.</summary>
    public class SmtpListener : IDisposable
    {
        /// <summary>
        /// Binds the standard SMTP port on loopback, so only one listener can run at a time; the
        /// mail job reaches it through the SMTPServer setting of 127.0.0.1.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
        private readonly Thread thread;
        /// <summary>
        /// Written by the server thread and read by Wait after the join; it holds every line the
        /// client sent, including body lines and the closing dot.
        /// </summary>
        public readonly StringBuilder Dialogue = new StringBuilder();

        public SmtpListener()
        {
            // Listening starts in the constructor, so the port is open before the test's job tries
            // to connect.
            listener.Start();
            // Background, so a client that never connects cannot keep the test process alive.
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        private void Serve()
        {
            // Serves exactly one client and then the thread ends, so a second connection is never
            // answered.
            using (TcpClient client = listener.AcceptTcpClient())
            using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
            using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
            {
                // The greeting goes first, because an SMTP client waits for the 220 before it
                // sends EHLO.
                writer.WriteLine("220 localhost");
                bool data = false;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    Dialogue.AppendLine(line);
                    // Inside DATA every line is message text, and only a line holding a single dot
                    // ends it and gets the 250 reply.
                    if (data)
                    {
                        if (line == ".") { data = false; writer.WriteLine("250 queued"); }
                        continue;
                    }
                    // The verb is the text before the first space, upper-cased, so "MAIL FROM:<x>"
                    // gives MAIL; only DATA, QUIT and EHLO get special replies, and everything
                    // else gets 250.
                    string verb = line.Split(' ')[0].ToUpperInvariant();
                    if (verb == "DATA") { data = true; writer.WriteLine("354 go on"); }
                    else if (verb == "QUIT") { writer.WriteLine("221 bye"); break; }
                    else if (verb == "EHLO") writer.WriteLine("250 localhost");
                    else writer.WriteLine("250 ok");
                }
            }
        }

        public string Wait()
        {
            // Waits up to 10 seconds for the client to QUIT or disconnect; after a timeout it
            // returns whatever dialogue has arrived so far.
            thread.Join(10000);
            return Dialogue.ToString();
        }

        public void Dispose()
        {
            // Stopping the listener frees the port for the next test.
            listener.Stop();
        }
    }

    public class JobServerTests
    {
        private const short JobClass = 500;

        /// <summary>The job server's session on the PLM stand-in, with a job class and the SMTP server setting.</summary>
        private static ISmObject Job(params object[] namesAndValues)
        {
            SmSessionClass session = new SmSessionClass();
            session.MetaInfoObject.DefineClass(JobClass, "Job", "TDM_JOBS", ClassTypeEnum.SM_CLASS_NORMAL);
            session.ConfigObject.Values["$Admin\\Messages\\SMTPServer"] = "127.0.0.1";
            Globals.SmGlobalSession = session;
            ISmObject job = session.ObjectStore.NewObject(JobClass);
            for (int i = 0; i < namesAndValues.Length; i += 2)
                job.set_Value((string)namesAndValues[i], namesAndValues[i + 1]);
            job.InsertEx(session.ObjectStore.DefaultBehavior);
            return job;
        }

        [Fact]
        public void TheJobServerRunsItsJobOnAReleasedDrawingAndWritesTheOutcomeOnTheJob()
        {
            // A temp folder used as the released vault's folder, registered below for vault class
            // 700, object 2.
            string vault = Path.Combine(Path.GetTempPath(), "jobserver-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(vault, "dwg"));
            File.WriteAllText(Path.Combine(vault, "dwg", "A200.dwg"), "drawing A200");
            // The PLM database the job server logs on to: a released drawing in the released vault and its job.
            SmDatabaseClass database = new SmDatabaseClass { Alias = "JOBS", Password = "", Content = s =>
            {
                // These credentials are the ones later passed to the entry point.
                s.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Id = 1, Login = "jobserver", Password = "pw" });
                s.MetaInfoObject.DefineClass(JobClass, "Job", "TDM_JOBS", ClassTypeEnum.SM_CLASS_NORMAL);
                s.MetaInfoObject.DefineClass(600, "Drawing", "TDM_DRAWINGS", ClassTypeEnum.SM_CLASS_NORMAL);
                s.MetaInfoObject.DefineClass(700, "Vault", "TDM_VAULTS", ClassTypeEnum.SM_CLASS_NORMAL);
                Insert(s, 700, 2, "VAULT_NAME", "Released");
                // Object id 12 is the value the job's VBS_ON_OBJECT_ID refers to.
                Insert(s, 600, 12, "CAD_REF_FILE_NAME", "A200.dwg", "FILE_NAME", "A200.dwg", "DIRECTORY", "dwg", "STATE", 3);
                // Job 22 has type AutoCad, targets drawing 12 of class 600, and is assigned to
                // server S1, the name passed to the entry point.
                Insert(s, JobClass, 22, Globals.VBS_JOB_TYPE, "AutoCad", Globals.VBS_ON_CLASS_ID, 600, Globals.VBS_ON_OBJECT_ID, 12, Globals.VBS_EXECUTING_SERVER, "S1");
            } };
            // Maps vault class 700, object 2, to the temp folder under the VT_OS key.
            database.Vaults.Add(Tuple.Create("VT_OS", (short)700, 2, vault));
            // HostDatabases is static, so the finally block must remove this entry or later tests
            // would see it.
            SmEngineClass.HostDatabases.Add(database);
            string saved = Environment.CurrentDirectory;
            try
            {
                // Runs the job server's Main by reflection with alias, login, password and server
                // name; 0 is the expected exit code.
                Assert.Equal(0, typeof(Globals).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "JOBS", "jobserver", "pw", "S1" } }));
                ISmObject job = Globals.SmGlobalSession.ObjectStore.RetrieveObject(JobClass, 22);
                Assert.Equal("", job.get_Value(Globals.VBS_JOB_ERROR));
                Assert.Equal("Done", job.get_Value(Globals.VBS_JOB_STATUS));
                Assert.Equal("drawing A200", File.ReadAllText(Path.Combine(vault, "dwg", "A200.dwg")));
                // The run sets LogFileName, and the log line reads "Job <id> (<type>): <status>";
                // the finally block deletes the file and resets the name to null.
                Assert.Contains("Job 22 (AutoCad): Done", File.ReadAllText(Globals.LogFileName));
            }
            finally
            {
                SmEngineClass.HostDatabases.Remove(database);
                Environment.CurrentDirectory = saved;
                // The run may set the application globals, so they are cleared here to keep later
                // tests from seeing them.
                Globals.m_autoCadObject = null;
                Globals.m_solidWorksObject = null;
                File.Delete(Globals.LogFileName);
                Globals.LogFileName = null;
                Directory.Delete(vault, true);
            }
        }

        [Fact]
        public void TheJobServerRunsACustomJobAndRefusesATypeThatIsNone()
        {
            SmDatabaseClass database = new SmDatabaseClass { Alias = "CUSTOM", Password = "", Content = s =>
            {
                s.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Id = 1, Login = "jobserver", Password = "pw" });
                s.MetaInfoObject.DefineClass(JobClass, "Job", "TDM_JOBS", ClassTypeEnum.SM_CLASS_NORMAL);
                // The type name Enterprise.Tests.Part107CustomJob resolves to the class at the end
                // of this file.
                Insert(s, JobClass, 31, Globals.VBS_JOB_TYPE, "Enterprise.Tests.Part107CustomJob", Globals.VBS_EXECUTING_SERVER, "S2");
                // Part107NoJob exists but implements no interface, so this job must fail with the
                // ICustomJob error.
                Insert(s, JobClass, 32, Globals.VBS_JOB_TYPE, "Enterprise.Tests.Part107NoJob", Globals.VBS_EXECUTING_SERVER, "S2");
            } };
            SmEngineClass.HostDatabases.Add(database);
            string saved = Environment.CurrentDirectory;
            try
            {
                Assert.Equal(0, typeof(Globals).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "CUSTOM", "jobserver", "pw", "S2" } }));
                ISmObject job = Globals.SmGlobalSession.ObjectStore.RetrieveObject(JobClass, 31);
                Assert.Equal("Done", job.get_Value(Globals.VBS_JOB_STATUS));
                Assert.Contains("Custom job 31 ran", File.ReadAllText(Globals.LogFileName));
                job = Globals.SmGlobalSession.ObjectStore.RetrieveObject(JobClass, 32);
                Assert.Equal("Failed", job.get_Value(Globals.VBS_JOB_STATUS));
                Assert.Equal("It does not implement ICustomJob", job.get_Value(Globals.VBS_JOB_ERROR));
            }
            finally
            {
                SmEngineClass.HostDatabases.Remove(database);
                Environment.CurrentDirectory = saved;
                File.Delete(Globals.LogFileName);
                Globals.LogFileName = null;
            }
        }

        /// <summary>
        /// Unlike Job(), this sets ObjectId explicitly so tests can retrieve records by known ids,
        /// and it inserts with null instead of the default behavior.
        /// </summary>
        private static void Insert(SmSessionClass session, short classId, int objectId, params object[] namesAndValues)
        {
            ISmObject o = session.ObjectStore.NewObject(classId);
            o.ObjectId = objectId;
            for (int i = 0; i < namesAndValues.Length; i += 2)
                o.set_Value((string)namesAndValues[i], namesAndValues[i + 1]);
            o.InsertEx(null);
        }

        [Fact]
        public void MailJobSendsTheJobsMessage()
        {
            ISmObject job = Job(Globals.VBS_EMAIL_TO, "engineer@example.com", Globals.VBS_EMAIL_FROM, "plm@example.com",
                Globals.VBS_EMAIL_SUBJECT, "ECO 42 released", Globals.VBS_EMAIL_MESSAGE, "Please review ECO 42.");
            string error;
            using (SmtpListener smtp = new SmtpListener())
            {
                // Parameters are null, so the mail job must take sender, recipient, subject and
                // text from the job's email attributes and its server from the config.
                Assert.True(new csMail().ExecuteJob(job, out error, null), error);
                // Wait joins the server thread, so the dialogue is complete once the client has
                // sent QUIT or closed the connection.
                string dialogue = smtp.Wait();
                Assert.Contains("MAIL FROM:<plm@example.com>", dialogue);
                Assert.Contains("RCPT TO:<engineer@example.com>", dialogue);
                Assert.Contains("Subject: ECO 42 released", dialogue);
                Assert.Contains("Please review ECO 42.", dialogue);
            }
        }

        [Fact]
        public void MailJobReportsTheServersRefusal()
        {
            ISmObject job = Job(Globals.VBS_EMAIL_TO, "engineer@example.com", Globals.VBS_EMAIL_FROM, "plm@example.com",
                Globals.VBS_EMAIL_SUBJECT, "s", Globals.VBS_EMAIL_MESSAGE, "m");
            string error;
            // No listener is started here, so nothing answers on the loopback port and ExecuteJob
            // must return false with a non-empty error.
            Assert.False(new csMail().ExecuteJob(job, out error, null));
            Assert.NotEqual("", error);
        }

        [Fact]
        public void AFolderWithADotInItsNameIsCheckedLikeAnyOther()
        {
            // The folder name contains a dot, so code that treated the text after a dot as an
            // extension would misread this path.
            string folder = Path.Combine(Path.GetTempPath(), "jobs.v2-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string errorId, message;
                csUtil util = new csUtil();
                Assert.True(util.CheckRW(folder, out errorId, out message), message);
                // README has no dot of its own, and GetFileName must return an empty string even
                // though the folder part of the path contains a dot.
                Assert.Equal(string.Empty, util.GetFileName(Path.Combine(folder, "README")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SolidWorksJobIsUnavailableWhenSolidWorksIsNotRunning()
        {
            // Called only to create a fresh session and make it global.
            Job();
            Globals.m_solidWorksObject = null;
            string saved = Environment.CurrentDirectory;
            // The interop assemblies are loaded from the base directory, so it is made current for
            // the availability check.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                string error;
                Assert.False(new JalvoVan.Std.Solutions.JobServer.SolidWorks().IsAvailable(out error));
                Assert.Equal("SolidWorks 2007 should be running on this system", error);
            }
            finally
            {
                Environment.CurrentDirectory = saved;
            }
        }
    }
}

namespace Enterprise.Tests
{
    // Custom jobs are named "Assembly.Type", so these live in the test assembly's own namespace.
    public class Part107CustomJob : ICustomJob
    {
        /// <summary>
        /// Always reports itself available, with an empty ErrorInfo.
        /// </summary>
        public bool IsAvailable(ref string ErrorInfo) { ErrorInfo = ""; return true; }

        public bool ExecuteJob(ref ISmObject ToDoJob, ref string ErrorInfo, ref SmLogFile LogFile, ref SmRecordList Parameters)
        {
            // Writes the job's object id into the server's log, where the test looks for "Custom
            // job 31 ran".
            LogFile.Write("Custom job " + ToDoJob.ObjectId + " ran", 1);
            return true;
        }
    }

    /// <summary>
    /// Has no members and implements no interface, so the server must refuse it as a custom job.
    /// </summary>
    public class Part107NoJob { }
}
