using System;
using System.IO;
using System.Web.UI;

namespace JalvoVan.Std.Web
{
	/// <summary>A viewer of the viewers configuration (jalvovan.std.viewers.config, viewerAdapters), placed on a page.</summary>
	public interface IWebViewerAdapter
	{
		/// <summary>The folder the viewed files are copied to; null for the temporary viewer folder.</summary>
		string GetDestinationDirectory();
		/// <summary>The viewer's document id of a file under the temporary viewer folder root.</summary>
		string PhysicalPathToDocumentID(string root, string path);
		/// <summary>Writes the markup that shows the document.</summary>
		void RenderViewerControl(HtmlTextWriter output, string documentID, string height, string width, string style);
	}

	/// <summary>URLs of the temporary viewer folder.</summary>
	public class Utility
	{
		/// <summary>Key of the viewers configuration set: the URL the temporary viewer folder is served at.</summary>
		public const string TemporaryViewerUrlKey = "TemporaryViewerURL";

		public static string GetViewerTempURL()
		{
			return (string)JalvoVan.Std.Foundation.Configuration.GetInstance(null)[UI.WebControls.Constants.Viewer.ConfigurationSetUri, TemporaryViewerUrlKey];
		}

		/// <summary>The URL of a file under root, below the URL of root.</summary>
		public static string PhysicalPathToUrl(string path, string root, string rootUrl)
		{
			string relative = Path.GetFullPath(path).Substring(Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar).Length + 1);
			return rootUrl.TrimEnd('/') + "/" + relative.Replace('\\', '/');
		}
	}
}
