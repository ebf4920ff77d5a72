/*
 * Caches the system image folder path, read once from the configuration instance fetched with a
 * null session.
 */
#region Namespaces


using JalvoVan.Std.Foundation;


#endregion

namespace JalvoVan.Std.Web.Internal.Constants
{
	public class Global
	{
		public Global()
		{
		}

		public readonly static string ImagesFolder = (string) Configuration.GetInstance(null)[Config.NamespaceUri, Config.ImagePath];
	}
}
