/*
 * Naming-container controls that serve as template containers for a tab set's templates. The
 * current-tab and link containers share one base that carries the tab's text, control ID, style,
 * URL and target. The back-to-top container holds no data.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.ComponentModel.Design;


namespace JalvoVan.Std.Web.UI.WebControls.Tabs
{
	[DesignTimeVisible(false), ToolboxItem(false)]
	public class CurrTabTemplateContainer : BaseTabTemplateContainer
	{
		public CurrTabTemplateContainer()
		{
		}
	}

	[DesignTimeVisible(false), ToolboxItem(false)]
	public class TabLinkTemplateContainer : BaseTabTemplateContainer
	{
		public TabLinkTemplateContainer()
		{
		}
	}

	[DesignTimeVisible(false), ToolboxItem(false)]
	public class BackToTopTemplateContainer : Control, INamingContainer  // required!! for attach container objects
	{
		public BackToTopTemplateContainer()
		{
		}
	}


	/// <summary>
	/// All of its properties are plain get and set over the private fields.
	/// </summary>
	[DesignTimeVisible(false), ToolboxItem(false)]
	public class BaseTabTemplateContainer : Control, INamingContainer  // required!! for attach container objects
	{
		private string FTabText;
		private string FControlID;
		private string FNevigateUrl;
		private Style FStyle;
		private string FTarget;

		public BaseTabTemplateContainer()
		{
		}

		public string TabText
		{
			get {return FTabText;}
			set {FTabText = value;}
		}
		
		public string ControlId
		{
			get {return FControlID;}
			set {FControlID = value;}
		}
		
		public Style Style
		{
			get {return FStyle;}
			set {FStyle = value;}
		}

		public string NavigateUrl
		{
			get {return FNevigateUrl;}
			set {FNevigateUrl = value;}
		}

		public string Target
		{
			get {return FTarget;}
			set {FTarget = value;}
		}
	}
}
