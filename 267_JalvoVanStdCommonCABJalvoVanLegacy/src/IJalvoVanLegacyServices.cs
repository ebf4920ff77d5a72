// Service of the Admin Console shell by which the legacy module gets a PLM session for each tool it runs
// (missing from the checkout; written from its callers in 027).
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Common.CAB.JalvoVan.Legacy
{
    public interface IJalvoVanLegacyServices
    {
        /// <summary>A new session, logged in as the console's user, for the applet of that id; the caller closes it.</summary>
        ISmSession GetNewSession(string appletId);
    }
}
