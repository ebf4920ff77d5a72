using System;
using System.IO;
using System.Web;

namespace JalvoVan.Std.Web.UI.WebControls
{
	/// <summary>Helpers of the PLM object controls.</summary>
	public class Utilities
	{
		/// <summary>
		/// The URL a page shows a PLM icon at: an icon file under the web application's folder by
		/// its URL there, any other value (a URL) unchanged; null gives an empty string.
		/// </summary>
		public static string RetrieveImage(string image)
		{
			if (String.IsNullOrEmpty(image))
			{
				return String.Empty;
			}
			HttpContext context = HttpContext.Current;
			if (context != null && Path.IsPathRooted(image) && File.Exists(image)
				&& Path.GetFullPath(image).StartsWith(context.Request.PhysicalApplicationPath))
			{
				return Utility.PhysicalPathToUrl(image, context.Request.PhysicalApplicationPath, context.Request.ApplicationPath);
			}
			return image;
		}
	}
}
