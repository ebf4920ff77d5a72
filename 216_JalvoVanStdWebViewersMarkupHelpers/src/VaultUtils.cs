using System;
using System.IO;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;

namespace JalvoVan.Std.Web.Viewers.Markup.Helpers
{
	/// <summary>Moves an object's files between its work vault (the file of the same name there) and a local path.</summary>
	public class VaultUtils
	{
		private static string VaultFile(ISmSessionUtil smSessionUtil, ISmObject smObject, string localPath)
		{
			string directory = smSessionUtil.GetVaultDirectoryForObject(VaultTypeEnum.VT_WIP, smObject);
			if (directory == null)
				throw new ApplicationException("No vault holds the files of object " + smObject.ObjectId);
			return Path.Combine(directory, Path.GetFileName(localPath));
		}

		public static void BringFromVault(ISmSessionUtil smSessionUtil, ISmObject smObject, string localPath)
		{
			string vaultFile = VaultFile(smSessionUtil, smObject, localPath);
			if (File.Exists(vaultFile))
				File.Copy(vaultFile, localPath, true);
		}

		/// <summary>True when the vault holds a newer copy than the local one.</summary>
		public static bool ModifiedOnVolt(ISmSessionUtil smSessionUtil, ISmObject smObject, string localPath)
		{
			string vaultFile = VaultFile(smSessionUtil, smObject, localPath);
			return File.Exists(vaultFile) && File.GetLastWriteTimeUtc(vaultFile) > File.GetLastWriteTimeUtc(localPath);
		}

		public static void PutToVault(ISmSessionUtil smSessionUtil, ISmObject smObject, string localPath)
		{
			string vaultFile = VaultFile(smSessionUtil, smObject, localPath);
			Directory.CreateDirectory(Path.GetDirectoryName(vaultFile));
			File.Copy(localPath, vaultFile, true);
		}
	}
}
