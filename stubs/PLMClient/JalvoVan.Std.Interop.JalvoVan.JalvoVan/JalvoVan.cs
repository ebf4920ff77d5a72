// Stand-in for the PLM client's application object (type library JalvoVan, ProgId
// "JalvoVan.SmApplication"): its engine and the sessions it holds.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Interop.JalvoVan.JalvoVan
{
    public enum SmSessionEnum { siConstSession = 0 }

    public interface ISmApplicationEngine { SmIndex<SmSessionEnum, SmSession> Sessions { get; } }

    [Guid("FEF01FE1-4855-11D2-BD22-00104B27975F")]
    public interface ISmApplication { ISmApplicationEngine Engine { get; } }

    [ComImport, Guid("FEF01FE1-4855-11D2-BD22-00104B27975F"), CoClass(typeof(SmApplicationClass))]
    public interface SmApplication : ISmApplication { }

    /// <summary>The running client: its sessions by kind, as the host opened them.</summary>
    public class SmApplicationClass : SmApplication, ISmApplicationEngine
    {
        public readonly Dictionary<SmSessionEnum, SmSession> SessionList = new Dictionary<SmSessionEnum, SmSession>();
        public ISmApplicationEngine Engine { get { return this; } }
        public SmIndex<SmSessionEnum, SmSession> Sessions { get { return new SmIndex<SmSessionEnum, SmSession>(k => { SmSession s; return SessionList.TryGetValue(k, out s) ? s : null; }); } }
    }
}
