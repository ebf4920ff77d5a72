namespace JalvoVan.Std.Vault.Tickets.Interfaces
{
    using System.Runtime.InteropServices;
    using JalvoVan.Std.Interop.JalvoVan.SmApplic;
    using JalvoVan.Std.Vault.Common.Interfaces;

    /// <summary>
    /// TicketBuilder inrfface
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("00F6F0C9-C64D-41e5-AA8A-CC53F1DFB364")]
    public interface ITicketBuilder
    {
        /// <summary>
        /// Initializes with the current smSession.
        /// </summary>
        /// <param name="smSession"></param>
        void Init(ISmSession smSession);

        /// <summary>
        /// Adds the specified operation definition.
        /// </summary>
        /// <param name="operationDefinition">The operation definition.</param>
        void Add(IOperationDefinition operationDefinition);

        /// <summary>
        /// Gets the vault servers operation definitions.
        /// </summary>
        /// <returns></returns>
        IVaultServersOperationDefinitionsCollection GetVaultServersOperationDefinitions();

        /// <summary>
        /// Builds the vault server ticket package instance.
        /// </summary>
        /// <returns></returns>
        ITicketPackage Build();

        /// <summary>
        /// Loads the vaults.
        /// </summary>
        /// <param name="smSession">The sm session.</param>
        void LoadVaults(ISmSession smSession);
    }
}
