/*
 * Collection<T> types behind the vault collection interfaces. Only the result collection takes its
 * content at construction; the others start empty and are filled through Add.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using JalvoVan.Std.Vault.Common.Interfaces;

namespace JalvoVan.Std.Vault.Common.Contracts.DataContracts
{
    public class OperationResultsCollection : Collection<IOperationResult>, IOperationResultsCollection
    {
        /// <summary>
        /// The array is copied into a new list, so later writes to the array do not show in the
        /// collection. A null array throws ArgumentNullException.
        /// </summary>
        public OperationResultsCollection(IOperationResult[] results)
            : base(new List<IOperationResult>(results))
        {
        }
    }

    public class OperationDefinitionsCollection : Collection<IOperationDefinition>, IOperationDefinitionsCollection
    {
    }

    public class VaultServerTicketsCollection : Collection<IVaultServerTicket>, IVaultServerTicketsCollection
    {
    }

    public class VaultServersOperationDefinitionsCollection : Collection<IVaultServerOperationDefinitions>, IVaultServersOperationDefinitionsCollection
    {
    }
}
