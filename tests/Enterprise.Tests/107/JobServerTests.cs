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
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
        private readonly Thread thread;
        public readonly StringBuilder Dialogue = new StringBuilder();

        public SmtpListener()
        {
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        private void Serve()
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
            using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
            {
                writer.WriteLine("220 localhost");
                bool data = false;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    Dialogue.AppendLine(line);
                    if (data)
                    {
                        if (line == ".") { data = false; writer.WriteLine("250 queued"); }
                        continue;
                    }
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
            thread.Join(10000);
            return Dialogue.ToString();
        }

        public void Dispose()
        {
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
        public void MailJobSendsTheJobsMessage()
        {
            ISmObject job = Job(Globals.VBS_EMAIL_TO, "engineer@example.com", Globals.VBS_EMAIL_FROM, "plm@example.com",
                Globals.VBS_EMAIL_SUBJECT, "ECO 42 released", Globals.VBS_EMAIL_MESSAGE, "Please review ECO 42.");
            string error;
            using (SmtpListener smtp = new SmtpListener())
            {
                Assert.True(new csMail().ExecuteJob(job, out error, null), error);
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
            Assert.False(new csMail().ExecuteJob(job, out error, null));
            Assert.NotEqual("", error);
        }

        [Fact]
        public void SolidWorksJobIsUnavailableWhenSolidWorksIsNotRunning()
        {
            Job();
            Globals.m_solidWorksObject = null;
            string saved = Environment.CurrentDirectory;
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
