/*
 * A COM-visible package pairing a token with a collection of vault server tickets. With
 * ClassInterfaceType.None and a fixed Guid, COM clients reach it only through ITicketPackage.
 */
using System.Runtime.InteropServices;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts;
using JalvoVan.Std.Vault.Common.Interfaces;
using JalvoVan.Std.Vault.Tickets.Interfaces;

namespace JalvoVan.Std.Vault.Tickets
{
    [Guid("07F8160C-B9B3-4113-88B9-6BFCAF272B58")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class TicketPackage : ITicketPackage
    {
        #region Private Fields
       
        private readonly string token;
        /// <summary>
        /// Created empty with each package and never replaced. Callers fill it through the
        /// property's reference, since the property has no setter.
        /// </summary>
        private readonly IVaultServerTicketsCollection vaultServerTicketsCollection = new VaultServerTicketsCollection();
        
        #endregion Private Fields

        #region Internal Constructors

        /// <summary>
        /// Internal, so only this assembly can create packages and set their token.
        /// </summary>
        internal TicketPackage(string token)
        {
            this.token = token;
        }

        #endregion Internal Constructors

        #region Public Properties

        public IVaultServerTicketsCollection VaultServerTickets
	    {
            get { return vaultServerTicketsCollection; }
	    }

        public string Token
        {
            get { return token; }
        }
        
        #endregion Public Properties
    }
}
