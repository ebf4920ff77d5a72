using System;

namespace JalvoVan.Std.Applications.WebEditor
{
	/// <summary>Helpers of the WebEditor pages and add-ons.</summary>
	public class Utilities
	{
		/// <summary>The URL's folder: scheme, host and path up to its last separator, without file name and query.</summary>
		public static string RemoveFileNameFromURL(Uri url)
		{
			string path = url.GetLeftPart(UriPartial.Path);
			return path.Substring(0, path.LastIndexOf('/') + 1);
		}
	}
}
