/*
 * Fixture that starts the vault server host under mono in a fresh temporary folder holding newly
 * generated VaultKeys.xml, and waits for its start line before any test runs. The common public
 * key is kept in memory so Tickets can encrypt session tokens for this server. Configuration
 * parses the client XML, which uses the same address and ports. Dispose kills the process and
 * deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using JalvoVan.Std.Vault.Client.Configuration;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Interfaces;
using JalvoVan.Std.Vault.Keys;

namespace Enterprise.Tests.Part028
{
    /// <summary>
    /// Runs the vault server (051) as the README starts it, in a temporary folder holding its vault
    /// keys and vaults, and gives the client side's configuration and session ticket.
    /// </summary>
    public sealed class VaultServer : IDisposable
    {
        /// <summary>
        /// The file operation endpoint caps messages at 67108864 bytes (64 MiB). The streamed
        /// transfer endpoint allows up to long.MaxValue bytes and has a ten-minute send timeout.
        /// </summary>
        public const string ClientConfiguration =
            "<vaultClientConfiguration serverIP='127.0.0.1' port='8734' sslPort='8735'>" +
            "<endPoint name='VaultFileOperationService'><binding maxReceivedMessageSize='67108864' /></endPoint>" +
            "<endPoint name='VaultSessionOperationService' />" +
            "<endPoint name='VaultTransactionOperationService' />" +
            "<endPoint name='VaultFileTransferOperationService'><binding bindingTransferMode='Streamed' maxReceivedMessageSize='9223372036854775807' sendTimeout='00:10:00' /></endPoint>" +
            "</vaultClientConfiguration>";

        private readonly Process process;

        public VaultServer()
        {
            Folder = Path.Combine(Path.GetTempPath(), "vault-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Generator generator = new Generator();
            // The private keys are written into the folder that becomes the host's working
            // directory; the public keys stay in memory only.
            File.WriteAllText(Path.Combine(Folder, "VaultKeys.xml"), generator.GeneratePrivateKeys());
            XmlDocument publicKeys = new XmlDocument();
            publicKeys.LoadXml(generator.GeneratePublicKeys());
            // Keeps the inner XML of VaultCommonKey in the form that
            // RSACryptoServiceProvider.FromXmlString reads in Tickets.
            CommonPublicKey = publicKeys.SelectSingleNode("VaultKeys/VaultCommonKey").InnerXml;

            // Five levels up from the test output folder is taken as the root that holds the 051
            // host build.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            string host = Path.Combine(root, "051_JalvoVanStdVaultServerHost/bin/Debug/net48/JalvoVan.Std.Vault.Server.Host.exe");
            // The host is given /console, and its standard output is redirected so the start line
            // can be read.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + host + "\" /console")
            {
                WorkingDirectory = Folder,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            process = Process.Start(start);
            string line;
            // Reads and drops lines until one starts with "Vault server started".
            while ((line = process.StandardOutput.ReadLine()) != null && !line.StartsWith("Vault server started"))
            {
            }
            // A null line means standard output ended before the start line appeared.
            if (line == null)
            {
                throw new InvalidOperationException("The vault server did not start");
            }
        }

        public string Folder { get; private set; }

        public string CommonPublicKey { get; private set; }

        public string VaultFile(int vaultId, string fileName)
        {
            return Path.Combine(Folder, "Vaults", vaultId.ToString(), fileName);
        }

        public static IVaultClientConfiguration Configuration()
        {
            return new VaultClientConfigurationHelper().GetConfiguration(ClientConfiguration);
        }

        /// <summary>
        /// A ticket of one session on this server: the token encrypted with the common public key.
        /// </summary>
        public VaultServerTicketsCollection Tickets(string token)
        {
            // The UTF-8 token is encrypted with OAEP padding (the true argument), and the Base64
            // of the result becomes the ticket.
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(CommonPublicKey);
                VaultServerTicketsCollection tickets = new VaultServerTicketsCollection();
                tickets.Add(new VaultServerTicket
                {
                    VaultServerInfo = new VaultServerInfo("127.0.0.1", 8734, 8735),
                    OpenSessionDefinition = new OpenSessionDefinition { Token = token, Ticket = Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(token), true)) },
                    CloseSessionDefinition = new CloseSessionDefinition { Token = token }
                });
                return tickets;
            }
        }

        public void Dispose()
        {
            // The process is killed and awaited before the folder holding its keys and vaults is
            // deleted.
            process.Kill();
            process.WaitForExit();
            Directory.Delete(Folder, true);
        }
    }
}
