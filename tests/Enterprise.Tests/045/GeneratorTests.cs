/*
 * Checks that the private-key XML has a VaultKeys root with two RSA keys that carry the private
 * exponent D and have different moduli. A second Generator given that XML must derive public keys
 * without D, matching what the first generator reports.
 */
using System.Xml;
using JalvoVan.Std.Vault.Keys;
using Xunit;

namespace Enterprise.Tests.Part045
{
    public class GeneratorTests
    {
        [Fact]
        public void PrivateKeysGiveTheSamePublicKeysInAnotherGenerator()
        {
            Generator generator = new Generator();
            string privateKeys = generator.GeneratePrivateKeys();
            XmlDocument document = new XmlDocument();
            document.LoadXml(privateKeys);
            Assert.Equal("VaultKeys", document.DocumentElement.Name);
            XmlNode common = document.DocumentElement.SelectSingleNode("VaultCommonKey/RSAKeyValue");
            XmlNode admin = document.DocumentElement.SelectSingleNode("VaultAdminKey/RSAKeyValue");
            Assert.NotNull(common.SelectSingleNode("D"));
            Assert.NotNull(admin.SelectSingleNode("D"));
            Assert.NotEqual(common.SelectSingleNode("Modulus").InnerText, admin.SelectSingleNode("Modulus").InnerText);

            string publicKeys = new Generator().GeneratePublicKeysFromPrivateKeys(privateKeys);
            // The first generator's own public keys equal the derived ones, so it still holds the
            // keys it generated.
            Assert.Equal(generator.GeneratePublicKeys(), publicKeys);
            Assert.DoesNotContain("<D>", publicKeys);
            Assert.Contains(common.SelectSingleNode("Modulus").InnerText, publicKeys);
        }

        [Fact]
        public void MalformedOrIncompleteKeysAreRefused()
        {
            // Truncated XML fails with XmlException; well-formed XML without the common key fails
            // with some exception.
            Assert.Throws<XmlException>(() => new Generator().GeneratePublicKeysFromPrivateKeys("<VaultKeys><VaultCommonKey>"));
            Assert.ThrowsAny<System.Exception>(() => new Generator().GeneratePublicKeysFromPrivateKeys("<VaultKeys><VaultAdminKey/></VaultKeys>"));
        }
    }
}
