using System;
using System.Configuration;
using System.ServiceModel;
using System.Threading;

namespace JalvoVan.Std.Sequence.Service.Host
{
    /// <summary>
    /// Runs the sequence service at http://Host:Port/SequenceService (appSettings) in a console
    /// until Ctrl+C.
    /// </summary>
    public static class Program
    {
        public static ServiceHost Open(WCFSequenceService service, string host, int port)
        {
            ServiceHost serviceHost = new ServiceHost(service);
            serviceHost.AddServiceEndpoint(typeof(Common.Interfaces.IWCFSequenceService), new BasicHttpBinding(),
                string.Format("http://{0}:{1}/SequenceService", host, port));
            serviceHost.Open();
            return serviceHost;
        }

        public static void Main(string[] args)
        {
            // Each open service host keeps thread pool threads waiting for requests; without spare
            // threads the first requests wait until the pool grows.
            ThreadPool.SetMinThreads(64, 64);
            PlmDatabase.Define("PlmDatabase.INI");
            ServiceHost serviceHost = Open(new WCFSequenceService(), ConfigurationManager.AppSettings["Host"], int.Parse(ConfigurationManager.AppSettings["Port"]));
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            Console.WriteLine("Sequence service started, Ctrl+C stops it");
            stop.WaitOne();
            serviceHost.Close();
        }
    }
}
