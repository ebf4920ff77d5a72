using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace JalvoVan.Std.Web.UI.WebControls
{
	/// <summary>
	/// Picks a rendering path per request: designer, up-level or down-level browser.
	/// </summary>
	public abstract class BaseRichWebControl : WebControl
	{
		/// <summary>
		/// Initializes a new BaseRichWebControl instance.
		/// </summary>
		public BaseRichWebControl() : base()
		{
			// This virtual call runs before a derived constructor's body, so overrides must not
			// rely on fields that constructor sets.
			_BrowserLevelChecker = CreateLevelChecker();
		}

		/// <summary>
		/// Initializes BrowserLevelChecker instance.
		/// </summary>
		protected virtual BrowserLevelChecker CreateLevelChecker()
		{
			// Override this to change which browsers get up-level rendering.
			BrowserLevelChecker checker = 
				new BrowserLevelChecker("ie", 5, 0.5, true);
			checker.Add("netscape", 6, 0.0, false);
			return checker;
		}

		/// <summary>
		/// Gets the appropriate rendering path identifier.
		/// </summary>
		protected virtual RenderPathID RenderPath
		{
			get
			{
				// Design mode is checked first, so the designer never consults the browser check.
				if (IsDesignMode)
					return RenderPathID.DesignerPath;
				else if (_BrowserLevelChecker.IsUpLevelBrowser(Context))
					return RenderPathID.UpLevelPath;
				else
					return RenderPathID.DownLevelPath;
			}
		}

		/// <summary>
		/// Exposes the IsDesignMode property inside this class.
		/// </summary>
		protected bool IsDesignMode
		{
			get
			{
				// Site is null outside a designer.
				if (Site == null)
					return false;
				else
					return Site.DesignMode;
			}
		}

		/// <summary>
		/// Returns true to render for up-level browsers; otherwise, false.
		/// </summary>
		protected virtual bool IsUpLevelBrowser
		{
			get { return (RenderPath == RenderPathID.UpLevelPath); }
		}

		/// <summary>
		/// Renders based on browser level and if the control is in design mode.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			switch (RenderPath)
			{
				case RenderPathID.DownLevelPath:
					RenderDownLevelPath(writer);
					break;
				case RenderPathID.UpLevelPath:
					RenderUpLevelPath(writer);
					break;
				case RenderPathID.DesignerPath:
					RenderDesignerPath(writer);
					break;
				// This is reached only for a value outside the three known paths.
				default:
					base.Render(writer);
					break;
			}
		}

		/// <summary>
		/// Encapsulate up-level rendering.
		/// </summary>
		protected virtual void RenderUpLevelPath(HtmlTextWriter writer)
		{
			// All three paths default to RenderContents, so the output is the same unless
			// overridden. Because base.Render is not called, the control's outer begin and end
			// tags are not written.
			RenderContents(writer);
		}

		/// <summary>
		/// Encapsulate down-level rendering.
		/// </summary>
		protected virtual void RenderDownLevelPath(HtmlTextWriter writer)
		{
			RenderContents(writer);
		}

		/// <summary>
		/// Encapsulate design-time rendering.
		/// </summary>
		protected virtual void RenderDesignerPath(HtmlTextWriter writer)
		{
			RenderContents(writer);
		}

		private BrowserLevelChecker _BrowserLevelChecker;
	}
}
