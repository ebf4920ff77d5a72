using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace JalvoVan.Std.Vault.Server.Host
{
    /// <summary>
    /// Installs VaultService (installutil), started automatically under the local system account.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            Installers.Add(new ServiceProcessInstaller { Account = ServiceAccount.LocalSystem });
            Installers.Add(new ServiceInstaller { ServiceName = "VaultService", DisplayName = "Vault Service", StartType = ServiceStartMode.Automatic });
        }
    }
}
