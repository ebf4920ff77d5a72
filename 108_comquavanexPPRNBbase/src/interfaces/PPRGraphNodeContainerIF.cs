/*
 * Graph node that also exposes its child nodes and selection state.
 */
namespace com.quavanex.PPRNBbase.interfaces
{
	using java.util;

	public interface PPRGraphNodeContainerIF : PPRGraphNodeIF
	{
		public Vector getChildren();
		public bool isSelected();
	}
}
