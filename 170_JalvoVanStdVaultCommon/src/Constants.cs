using System;

namespace JalvoVan.Std.Vault.Common
{
    /// <summary>
    /// Values shared by the vault assemblies.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// How long the common public key stays cached before it is read from the configuration again.
        /// </summary>
        public static readonly TimeSpan CommonKeyCacheTimeSpan = TimeSpan.FromMinutes(30);
    }
}
