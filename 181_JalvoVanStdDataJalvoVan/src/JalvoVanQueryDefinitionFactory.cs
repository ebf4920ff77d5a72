using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Data.JalvoVan
{
	/// <summary>New, empty PLM query definitions (used by the Matrix adaplet's query executer, 034/296).</summary>
	public class JalvoVanQueryDefinitionFactory : IJalvoVanQueryDefinitionFactory
	{
		public IQueryDefinition NewQueryDefinition()
		{
			return new JalvoVanQueryDefinition(new SmQueryDefinitionClass());
		}
	}
}
