using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Enterprise.Tests.Part217
{
    /// <summary>The web application (217), started once for the tests by its start program on 127.0.0.1.</summary>
    public static class WebApplication
    {
        public const int Port = 8086;
        private static Process process;

        public static string Root
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                // Walks up one folder per step until a folder holds Enterprise.sln. Trailing '/'
                // is trimmed so that GetDirectoryName moves up: "a/b/" becomes "a/b", which gives
                // "a", instead of giving "a/b" again.
                while (!File.Exists(Path.Combine(dir, "Enterprise.sln")))
                    dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return dir;
            }
        }

        public static string Folder { get { return Path.Combine(Root, "217_WebApplication"); } }

        /// <summary>Gives this process the application's machine settings (database, folders, service addresses).</summary>
        public static void UseItsSettings()
        {
            // The settings are copied into the test assembly's own
            // ConfigurationSettings/Data/Machine folder, overwriting files left by an earlier run.
            string target = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigurationSettings/Data/Machine");
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(Path.Combine(Folder, "ConfigurationSettings/Data/Machine")))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            Directory.CreateDirectory("/tmp/jalvovan/uploads");
        }

        public static string Url(string path)
        {
            // Locking on the type lets only one caller start the process; callers that arrive at
            // the same time wait and then reuse it.
            lock (typeof(WebApplication))
            {
                if (process == null)
                {
                    UseItsSettings();
                    ProcessStartInfo start = new ProcessStartInfo("mono", string.Format("\"{0}\" --address 127.0.0.1 --port {1} --root \"{2}\"",
                        Path.Combine(Folder, "bin/JalvoVan.Std.Web.Application.exe"), Port, Folder));
                    start.UseShellExecute = false;
                    start.RedirectStandardOutput = true;
                    start.RedirectStandardError = true;
                    process = Process.Start(start);
                    // The child is killed when the test domain unloads or the process exits. A
                    // failure to kill it, for example because it has already ended, is ignored.
                    AppDomain.CurrentDomain.DomainUnload += delegate { try { process.Kill(); } catch { } };
                    AppDomain.CurrentDomain.ProcessExit += delegate { try { process.Kill(); } catch { } };
                    // Url does not return until the child has written its first line to standard
                    // output.
                    process.StandardOutput.ReadLine();
                    // Both redirected streams are drained on background threads so a full pipe
                    // cannot stall the child. Being background threads, they do not keep the test
                    // process alive.
                    new Thread(delegate () { process.StandardOutput.ReadToEnd(); }) { IsBackground = true }.Start();
                    new Thread(delegate () { process.StandardError.ReadToEnd(); }) { IsBackground = true }.Start();
                }
            }
            return "http://127.0.0.1:" + Port + path;
        }

        /// <summary>One request; the status code and the body as text.</summary>
        public static string Send(string method, string path, string[] headers, byte[] body, string contentType, out int status)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url(path));
            request.Method = method;
            request.AllowAutoRedirect = false;
            request.Timeout = 120000;
            // Headers come as flat name/value pairs. An odd trailing element is ignored: with
            // three entries, only entries 0 and 1 are added.
            for (int i = 0; i + 1 < headers.Length; i += 2)
                request.Headers.Add(headers[i], headers[i + 1]);
            if (body != null)
            {
                request.ContentType = contentType;
                using (Stream s = request.GetRequestStream())
                    s.Write(body, 0, body.Length);
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException x)
            {
                response = (HttpWebResponse)x.Response;
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                status = (int)response.StatusCode;
                return reader.ReadToEnd();
            }
        }
    }
}
