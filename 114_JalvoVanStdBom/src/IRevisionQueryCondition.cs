/*
 * Declares a query condition that carries a revision filter option, a state id and a phase id.
 */
using JalvoVan.Std.Data;

namespace JalvoVan.Std.Bom
{
	public interface IRevisionQueryCondition
	{
		RevisionEffectivityOptionsEnum RevisionFilter{ get; set; }
		
		int StateId{ get; set; }
		int PhaseId{ get; set; }
	}	
}
