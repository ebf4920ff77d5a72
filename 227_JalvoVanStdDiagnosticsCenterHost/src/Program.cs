using System;
using System.Configuration;
using System.Threading;

namespace JalvoVan.Std.Diagnostics.Center.Host
{
    /// <summary>
    /// Runs the diagnostics center in a console (appSettings Host and Port) until Ctrl+C.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Each open service host keeps thread pool threads waiting for requests; without spare
            // threads the first requests wait until the pool grows.
            ThreadPool.SetMinThreads(64, 64);
            CenterHost center = new CenterHost();
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            center.Start(ConfigurationManager.AppSettings["Host"], int.Parse(ConfigurationManager.AppSettings["Port"]));
            Console.WriteLine("Diagnostics center started, Ctrl+C stops it");
            stop.WaitOne();
            center.Stop();
        }
    }
}
