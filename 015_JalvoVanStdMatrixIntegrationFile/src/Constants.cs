/*
 * Holds the configuration key that GetStoreName reads and the fallback message RetrieveFile throws
 * when no error text is available.
 */
namespace JalvoVan.Std.MatrixIntegration.Files
{
	internal class Constants
	{
		public const string StoreKeyName = "ExternalStoreName";

		public const string DefaultErrorMessage = "Unable to retrieve file";
	}
}
