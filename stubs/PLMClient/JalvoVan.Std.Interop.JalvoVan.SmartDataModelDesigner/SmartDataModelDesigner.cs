// Stand-in for the PLM client (SmartDataModelDesigner type library): the interfaces by which the data
// model designer runs add-ins (data library add-ins, migration extensions) and hears their progress.
using System.Collections.Generic;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Interop.JalvoVan.SmartDataModelDesigner
{
    public interface ISmDmdCallback
    {
        void SetStatusString(string status);
        void IncProgressPosition(int steps);
    }

    /// <summary>The designer's progress display: keeps the status lines and the position reached.</summary>
    public class SmDmdCallbackClass : ISmDmdCallback
    {
        public readonly List<string> StatusLines = new List<string>();
        public int Position { get; private set; }
        public void SetStatusString(string status) { StatusLines.Add(status); }
        public void IncProgressPosition(int steps) { Position += steps; }
    }

    public interface ISmDlbAddOn
    {
        ISmDmdCallback DmdCallback { get; set; }
        void Execute(SmSession smSession, bool IsDlbNewlyAdded, out string WarningStr);
    }

    public interface ISmMdoMigrationExt
    {
        ISmDmdCallback DmdCallback { get; set; }
        void Execute(SmSession smSession, out string warningString);
    }
}
