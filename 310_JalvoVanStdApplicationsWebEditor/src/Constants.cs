using System.Web;

namespace JalvoVan.Std.Applications.WebEditor.Constants
{
	/// <summary>The application's root URL, ending in its separator ("/" outside a web application).</summary>
	internal class Root
	{
		internal static readonly string Url = HttpRuntime.AppDomainAppVirtualPath == null ? "/" : VirtualPathUtility.AppendTrailingSlash(HttpRuntime.AppDomainAppVirtualPath);
	}

	/// <summary>Folders of the application.</summary>
	public class Global
	{
		public static readonly string ImagesFolder = Root.Url + "Images/";
	}

	/// <summary>The WebEditor's views (folders served by their default page).</summary>
	public class View
	{
		public static readonly string Searches = Root.Url + "Views/Searches/";
		public static readonly string Object = Root.Url + "Views/Object/";
	}

	/// <summary>Pages of the WebEditor, {0} being the pages' extension.</summary>
	public class Url
	{
		public static readonly string Lifecycle = Root.Url + "Views/Lifecycle/Default.{0}";
		public static readonly string OpenDialog = Root.Url + "Views/OpenFile/OpenDialog.{0}";
		public static readonly string ObjectProfileCard = Root.Url + "Views/Object/ProfileCard.{0}";
	}

	public class Directory
	{
		public static readonly string CommandsImages = Global.ImagesFolder + "Commands/";
	}
}

namespace JalvoVan.Std.Applications.WebEditor.Constants.AddOn
{
	/// <summary>Where the add-ons' views are: one folder an add-on.</summary>
	public class Url
	{
		public static readonly string BaseFolder = Root.Url + "AddOns/";
	}
}
