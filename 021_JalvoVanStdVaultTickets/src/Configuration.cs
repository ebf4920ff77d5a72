/*
 * Resolves the public key shared by vault client and server and caches it. GetCommonPublicKey
 * checks ExpirableCache first. On a miss it calls IsVaultServicesEnabled to pick a source: a
 * built-in constant key in stand-alone mode, or a value read from system configuration in vault
 * services mode. It then stores the result for Constants.CommonKeyCacheTimeSpan, so later calls
 * within that span never consult configuration.
 */
using JalvoVan.Std.SystemConfiguration.Service.Client;
using JalvoVan.Std.Vault.Common;
using JalvoVan.Std.Vault.Common.Caching;
using JalvoVan.Std.Vault.Common.Exceptions;

namespace JalvoVan.Std.Vault.Tickets
{
    /// <summary>
    /// Controls the common (server-client) vault key
    /// </summary>
    public sealed class Configuration
    {
        #region Static Methods

        /// <summary>
        /// Check if configuration contains "LifeCycleSetUp.VaultServerServices" key with "YES" value
        /// </summary>
        /// <param name="configuration">System configuration</param>
        /// <returns>True if configuration is valid</returns>
        internal static bool IsVaultServicesEnabled(IConfiguration configuration)
        {
            const string PREFERENCES_SECTION = "LifeCycleSetUp";
            const string VAULT_SERVICES_KEY = "VaultServerServices";
            const string PREFERENCES_SECTION_TYPE = "jalvovan.std.legacyPreferences.config";
            const string VAULT_SERVICES_ENABLED_VALUE = "YES";

            // The setting is looked up under the legacy preferences section type with the dotted
            // name "LifeCycleSetUp.VaultServerServices".
            string value = configuration[PREFERENCES_SECTION_TYPE, string.Format("{0}.{1}", PREFERENCES_SECTION, VAULT_SERVICES_KEY)] as string;
            // A missing setting falls back to "NO", so an absent key means vault services are
            // disabled.
            if (value == null)
            {
                value = "NO";
            }
            // The comparison is ordinal and case-sensitive, so "yes" or "Yes" yields false.
            return value == VAULT_SERVICES_ENABLED_VALUE;
        }

        /// <summary>
        /// Retrieves the common between client & server public key
        /// </summary>
        /// <param name="configuration">System configuration</param>
        /// <returns>Key's string</returns>
        public static string GetCommonPublicKey(IConfiguration configuration)
        {
            const string COMMON_SHM_KEY = "<RSA_KEY_VALUE_PLACEHOLDER>";
            const string VAULT_CONFIG_KEY = "jalvovan.std.vault.config";
            const string VAULT_PUBLIC_KEY = "commonPublicKey";

            string commonPublicKey = ExpirableCache.Get(VAULT_PUBLIC_KEY) as string;

            // Both null and empty count as a miss. A key configured as an empty string passes the
            // null check below, but it is re-read on every call.
            if (string.IsNullOrEmpty(commonPublicKey))
            {
                if (!IsVaultServicesEnabled(configuration))
                {
                    SystemLogger.WriteDebug("Running in vault stand alone mode, using constant key");
                    commonPublicKey = COMMON_SHM_KEY;
                }
                else
                {
                    SystemLogger.WriteDebug("Running in vault services mode, retrieving public key from system configuration");

                    commonPublicKey = configuration[VAULT_CONFIG_KEY, VAULT_PUBLIC_KEY] as string;
                    if (commonPublicKey == null)
                    {
                        // Nothing is cached before this throw, so the next call retries the
                        // configuration lookup.
                        throw new NonSecuredVaultServerException(11230, VAULT_PUBLIC_KEY, VAULT_CONFIG_KEY);
                    }
                }

                // Because of this expiry, a change of mode or key in configuration takes effect
                // only after the cached entry expires.
                ExpirableCache.Set(VAULT_PUBLIC_KEY, commonPublicKey, Constants.CommonKeyCacheTimeSpan);
            }

            return commonPublicKey;
        }

        #endregion
    }
}
