/*
 * Keeps vault sessions in a static dictionary from token to last-use time in UTC, guarded by
 * locking the dictionary. OpenSession reads the common key from the keys file on every call. It
 * decrypts the ticket and records the token only if the decrypted value equals it. CloseSession
 * removes a session; KeepAlive and VaultHelper.CheckSession go through IsSessionOpen.
 * IsSessionOpen removes an expired entry only when its token is checked, and refreshes a live one.
 * All three service methods report failure as an Error result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using JalvoVan.Std.Vault.Common;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Results;
using JalvoVan.Std.Vault.Common.Contracts.ServiceContracts;
using JalvoVan.Std.Vault.Common.Interfaces.Enums;
using JalvoVan.Std.Vault.Services.Utilities;

namespace JalvoVan.Std.Vault.Services
{
    /// <summary>
    /// Vault sessions, shared by every service instance of the process. A session opens when the
    /// server's common private key (VaultCommonKey of the vault keys file) decrypts the ticket to the
    /// session's token, and lapses after the session timeout without use.
    /// </summary>
    public class VaultSessionOperations : IVaultSessionOperationService
    {
        /// <summary>
        /// Dictionary is not thread-safe, so every read and write takes its lock.
        /// </summary>
        private static readonly Dictionary<string, DateTime> sessions = new Dictionary<string, DateTime>();

        public OpenSessionResult OpenSession(OpenSessionDefinition definition)
        {
            OpenSessionResult result = new OpenSessionResult();
            try
            {
                if (!File.Exists(HostConfiguration.VaultKeysFile))
                {
                    throw new InvalidOperationException("Vault keys file not found: " + HostConfiguration.VaultKeysFile);
                }
                XmlDocument keys = new XmlDocument();
                keys.Load(HostConfiguration.VaultKeysFile);
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    // The node's inner XML must be an RSA key in XML form that includes the
                    // private parameters, because Decrypt needs them.
                    rsa.FromXmlString(keys.SelectSingleNode("VaultKeys/VaultCommonKey").InnerXml);
                    // The true argument selects OAEP padding. A bad Base64 string or a ticket
                    // encrypted for a different key throws, and the catch turns that into an Error
                    // result.
                    string token = Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(definition.Ticket), true));
                    // An empty decrypted token is rejected even when definition.Token is also
                    // empty.
                    if (string.IsNullOrEmpty(token) || token != definition.Token)
                    {
                        throw new InvalidOperationException("The ticket does not match the session token");
                    }
                }
                lock (sessions)
                {
                    // The indexer is used rather than Add, so opening an existing token again just
                    // resets its time instead of throwing on a duplicate key.
                    sessions[definition.Token] = DateTime.UtcNow;
                }
                result.Status = OperationStatusEnum.Success;
            }
            catch (Exception e)
            {
                SystemLogger.WriteError("Open session failed: {0}", e.Message);
                result.Status = OperationStatusEnum.Error;
                result.Message = e.Message;
            }
            return result;
        }

        public CloseSessionResult CloseSession(CloseSessionDefinition definition)
        {
            CloseSessionResult result = new CloseSessionResult { Status = OperationStatusEnum.Success };
            lock (sessions)
            {
                // IsSessionOpen takes the same lock again, which works because Monitor locks are
                // reentrant on one thread. An expired token is removed there and reported as an
                // error, just like an unknown one.
                if (!IsSessionOpen(definition.Token) || !sessions.Remove(definition.Token))
                {
                    result.Status = OperationStatusEnum.Error;
                    result.Message = "No open vault session for token " + definition.Token;
                }
            }
            return result;
        }

        public KeepAliveResult KeepAlive(KeepAliveDefinition definition)
        {
            KeepAliveResult result = new KeepAliveResult { Status = OperationStatusEnum.Success };
            // The keep-alive effect comes from IsSessionOpen, which refreshes the last-use time of
            // a live session.
            if (!IsSessionOpen(definition.Token))
            {
                result.Status = OperationStatusEnum.Error;
                result.Message = "No open vault session for token " + definition.Token;
            }
            return result;
        }

        /// <summary>
        /// True for a session opened and used within the timeout; each check counts as a use.
        /// </summary>
        internal static bool IsSessionOpen(string token)
        {
            lock (sessions)
            {
                DateTime lastUse;
                if (token == null || !sessions.TryGetValue(token, out lastUse))
                {
                    return false;
                }
                // Example with a 30-minute timeout and last use at 10:00: a check at 10:31 finds
                // 31 > 30 and removes the session. A check at 10:29 instead refreshes the time, so
                // the session lives until 10:59.
                if (DateTime.UtcNow - lastUse > HostConfiguration.SessionTimeout)
                {
                    sessions.Remove(token);
                    return false;
                }
                // Every successful check counts as a use, including checks made for file
                // operations.
                sessions[token] = DateTime.UtcNow;
                return true;
            }
        }
    }
}
