/*
 * Holds a context root tree node and a changeable set of context filters.
 */
namespace com.quavanex.PPRNBbase.interfaces
{
	public interface PPRRootContextIF
	{
		public PPRTreeNodeIF getContextRoot();
		public void addFilter(PPRContextFilterIF filter);
		public void removeFilter(PPRContextFilterIF filter);
		public PPRContextFilterIF[] getFilters();
	}
}
