using System;

namespace JalvoVan.Std.Vault.Common.Exceptions
{
    /// <summary>
    /// Raised when the vault server's security settings (common key, client configuration) cannot be
    /// resolved; the code numbers the error and the parameters name what is missing.
    /// </summary>
    [Serializable]
    public class NonSecuredVaultServerException : Exception
    {
        private readonly int code;

        public NonSecuredVaultServerException(int code, params object[] parameters)
            : base(string.Format("Vault server is not secured (error {0}): {1}", code, string.Join(", ", parameters)))
        {
            this.code = code;
        }

        public int Code
        {
            get { return code; }
        }
    }
}
