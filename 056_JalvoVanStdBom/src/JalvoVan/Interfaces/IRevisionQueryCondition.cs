/*
 * Contract for a query condition that carries a revision filter choice together with numeric state
 * and phase ids, all readable and writable.
 */
using JalvoVan.Std.Bom.JalvoVan.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Data.JalvoVan.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Bom.JalvoVan.Interfaces
{
    public interface IRevisionQueryCondition
    {
        RevisionFilterEnum RevisionFilter { get; set; }

        int StateId { get; set; }

        int PhaseId { get; set; }
    }
}
