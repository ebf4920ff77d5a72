/*
 * Exports two RSA key pairs held by each instance as one XML document, with VaultCommonKey and
 * VaultAdminKey elements under VaultKeys, with or without private parameters. Importing a
 * private-key document replaces both pairs, so later exports from that instance use the imported
 * keys.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Xml;

namespace JalvoVan.Std.Vault.Keys
{
	[ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true), Guid("B47AB215-44E1-4992-8D68-5C09862513E9")]
	public class Generator
	{
		/// <summary>
		/// Both pairs live as long as the instance, so repeated exports return the same keys.
		/// </summary>
		private readonly RSA rsaCommon = RSA.Create();

		private readonly RSA rsaAdmin = RSA.Create();

		public string GeneratePrivateKeys()
		{
			return this.GenerateKeys(true);
		}

		public string GeneratePublicKeys()
		{
			return this.GenerateKeys(false);
		}

		public string GeneratePublicKeysFromPrivateKeys(string privateKeys)
		{
			// A null resolver stops the parser from fetching external resources referenced by the
			// input.
			XmlDocument document = new XmlDocument()
			{
				XmlResolver = null
			};
			document.LoadXml(privateKeys);
			// A missing element makes SelectSingleNode return null, so this line throws.
			this.rsaCommon.FromXmlString(document.DocumentElement.SelectSingleNode("VaultCommonKey").InnerXml);
			this.rsaAdmin.FromXmlString(document.DocumentElement.SelectSingleNode("VaultAdminKey").InnerXml);
			return this.GeneratePublicKeys();
		}

		private string GenerateKeys(bool includePrivate)
		{
			XmlDocument document = new XmlDocument()
			{
				InnerXml = "<VaultKeys></VaultKeys>"
			};
			XmlElement commonElement = document.CreateElement("VaultCommonKey");
			// With includePrivate true, the exported string also carries the private key
			// parameters.
			commonElement.InnerXml = this.rsaCommon.ToXmlString(includePrivate);
			document.DocumentElement.AppendChild(commonElement);
			XmlElement adminElement = document.CreateElement("VaultAdminKey");
			adminElement.InnerXml = this.rsaAdmin.ToXmlString(includePrivate);
			document.DocumentElement.AppendChild(adminElement);
			return document.InnerXml;
		}
	}
}
