namespace com.quavanex.PPRNBbase.interfaces
{
	using System;
	using java.util;
	using uid;

	/// <summary>
	/// A tree node reaches its walker, parent and children, so traversal can start from any node.
	/// </summary>
	public interface PPRTreeNodeIF 
	{

		/// <summary>
		/// The walker used to expand this node.
		/// </summary>
		public PPRTreeWalkerIF getTreeWalker() ;

		public PPRTreeNodeIF getParent() ;

		public Enumeration getChildren();

		public  bool hasChildren();

		public uid.PortalUID getId();

		/**
		 * Returns additional information about the node. That information includes,.
		 * a numerical code that corresponds to the node's type, the icon to be used
		 * for it, and the label. This information should be independent from the
		 * format used to return other information, and thus should be useful for
		 * any type of clients.
		 *
		 * The treenode supports multiple formats.
		 */

		public String getType() ;
		/// <summary>
		/// Icon and label are for display; getType returns the node's type as a String.
		/// </summary>
		public String getIcon() ;
		public String getLabel() ;

}
}
