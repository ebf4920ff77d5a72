using System;
using System.ServiceProcess;
using System.Threading;

namespace JalvoVan.Std.Vault.Server.Host
{
    /// <summary>
    /// Entry of the vault server: run by the service control manager (or mono-service) as
    /// VaultService, or with /console in a console until Ctrl+C.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Each open service host keeps thread pool threads waiting for requests; without spare
            // threads the first requests wait until the pool grows.
            ThreadPool.SetMinThreads(64, 64);
            if (args.Length > 0 && args[0] == "/console")
            {
                VaultService service = new VaultService();
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) =>
                {
                    e.Cancel = true;
                    stop.Set();
                };
                service.StartVault();
                Console.WriteLine("Vault server started, Ctrl+C stops it");
                stop.WaitOne();
                service.StopVault();
                return;
            }
            ServiceBase.Run(new ServiceBase[] { new VaultService() });
        }
    }
}
