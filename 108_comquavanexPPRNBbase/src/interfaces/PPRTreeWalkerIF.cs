namespace com.quavanex.PPRNBbase.interfaces
{
	using java.util;
	using uid;

	/// <summary>
	/// Walks trees of PortalUIDs; the context holds the filters applied during expansion.
	/// </summary>
	public interface PPRTreeWalkerIF
	{
		/// <summary>
		/// The context set here is the one returned by getContext.
		/// </summary>
		public void setContext(PPRRootContextIF context) ;

		/// <summary>
		/// expand and expandCount also take a context argument.
		/// </summary>
		public PPRRootContextIF getContext() ;

		/**
			 * Retrieves the root of the default object tree that hangs from a given
			 * external Id.
			 *
			 * @param session   the session instance
			 * @param rootUID   the external OID
			 * @param parent    the parent node of that structure.
			 */

		public Enumeration getRoot(com.quavanex.catjsystem.CATSession session,
							 uid.PortalUID rootUID,
							 uid.PortalUID parent) ;

		/*
			 * Computes the possible expansion of a tree node knowing a tree stop
			 * criteria.
			 * @param session      the session instance
			 * @param context      the context (filters)
			 * @param startNodeId  the node from which we want to expand
			 * @param numberOfLevels maximum level of to explore below "startNodeId"
			 * @return the number of node that will be expand
			 */

		public int expandCount(com.quavanex.catjsystem.CATSession session,
									 PPRRootContextIF context,
									 uid.PortalUID startNodeId,
									 int numberOflevels);

		/**
			 * Expands a tree node
			 *
			 * @param session the session instance
			 * @param nodeId the external id of the node to expand
			 * @return an enumeration of TreeNodeIF that represents the tree below the
			 * starting node.
			 */
		public Enumeration expand(com.quavanex.catjsystem.CATSession session,
				PPRRootContextIF context,
				uid.PortalUID startNodeId,
				int numberOflevels);
	}
}
