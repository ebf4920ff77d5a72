// Stand-in for the PLM client's application object (type library JalvoVan, ProgId
// "JalvoVan.SmApplication", also reached as "JalvoVan.Application" by the Office add-ins): its engine,
// the sessions it holds and the record lists it hands out.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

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
        public bool Visible { get; private set; }
        public SmRecordList NewRecordList() { return new SmRecordListClass(); }
        /// <summary>The client's logged-on session; none (null) when the user did not log in.</summary>
        public void InitializeJalvoVanSession(ref object session)
        {
            SmSession s;
            session = SessionList.TryGetValue(SmSessionEnum.siConstSession, out s) && s.UserLoggedOn ? s : null;
        }
        public void Show() { Visible = true; }
    }
}
