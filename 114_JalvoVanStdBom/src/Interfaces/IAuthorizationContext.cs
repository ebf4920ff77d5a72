using JalvoVan.Std.Data.Interfaces;




namespace JalvoVan.Std.Bom.Interfaces
{
    /// <summary>
    /// Must be implemeted. the method add node to the security context
    /// </summary>
    public interface IAuthorizationContext
    {
        /// <summary>
        /// Gives the node to the host's security context.
        /// </summary>
        void SetNode(INode authorizationNodes);
    }
}
