/*
 * Declares the COM-visible dual interface through which callers get a lazily created vault
 * processor and can supply the vault client configuration it uses. The configuration setter is
 * hidden from COM.
 */
namespace JalvoVan.Std.Client.VaultProcessor.Service.Interface
{
    using System;
    using System.Runtime.InteropServices;
    using JalvoVan.Std.Client.VaultProcessor.Interface;
    using JalvoVan.Std.Vault.Common.Interfaces;

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("B50DDB7C-4717-4357-A1CB-9026226914AB")]
    public interface IVaultProcessorService
    {
        /// <summary>
        /// indicates the VaultProcessor object
        /// </summary>
        IVaultProcessor VaultProcessor { get; }

        /// <summary>
        /// indicates the Vault client configuration
        /// </summary>
        [ComVisible(false)]
        IVaultClientConfiguration VaultConfiguration { set; }

    }
}
