/*
 * Adds nothing to VaultFileTransferOperationService and behaves exactly like it.
 */
using JalvoVan.Std.Vault.Server.Wcf;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts;
using System.ServiceModel;

namespace JalvoVan.Std.Vault.Server.Wcf
{
    public class VaultFileTransferOperationServiceText : VaultFileTransferOperationService
    {
    }
}
