/*
 * Contract for application-wide services: login and logout, help and about screens, database
 * lookup and switching by alias, license allocation and release, and access to the INLSService and
 * a progress splash.
 */
namespace JalvoVan.Std.Common.CAB.JalvoVan.Interfaces
{
    public interface IJalvoVanServices
    {
        bool Login();
        void Logout();
        void Shoutdown();
        void ShowHelp(int context);

        IJalvoVanDatabase GetJalvoVanDatabase(string databaseName);
        bool SwitchDatabase(string dataBaseAlias);

        void AllocateLicense();
        void FreeLicense();

        IJalvoVanDatabase DefaultDatabase { get;}
        string DatabaseName { get; }
        bool IsAdministrator { get; }

        INLSService NLS { get; }

        IJalvoVanSplash GetProgress();

        void ShowAbout(string applicationName);
    }


}
