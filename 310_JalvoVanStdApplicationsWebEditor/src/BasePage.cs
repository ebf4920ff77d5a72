using System;
using System.Configuration;
using System.Web.UI;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Web;
using JalvoVan.Std.Applications.WebEditor.Providers.ViewState;

namespace JalvoVan.Std.Applications.WebEditor
{
	/// <summary>
	/// The base of the WebEditor's pages: keeps the page's view state through the provider the appSetting
	/// "JalvoVan.Std.Applications.WebEditor.ViewStateProvider" names (a ViewStateProviderBase type), else in the page.
	/// </summary>
	public class BasePage : Page
	{
		public const string ViewStateProviderKey = "JalvoVan.Std.Applications.WebEditor.ViewStateProvider";

		private PageInput pageInput;
		private PageOutput pageOutput = new PageOutput();

		/// <summary>The parameters the page was opened with.</summary>
		public PageInput PageInput
		{
			get { return pageInput ?? (pageInput = new PageInput()); }
		}

		/// <summary>The page the page navigates to, with its parameters.</summary>
		public PageOutput PageOutput
		{
			get { return pageOutput; }
		}

		/// <summary>The designer's container of the page's components.</summary>
		protected System.ComponentModel.IContainer components;

		private IAddOnManager addOnManager;

		/// <summary>The add-ons of the host applications, as the WebEditor calls them for this page.</summary>
		public IAddOnManager AddOnManager
		{
			get { return addOnManager ?? (addOnManager = new JalvoVan.Std.Web.AddOnManager()); }
		}

		/// <summary>The page's client scripts.</summary>
		public ClientScriptHelper ClientScriptHelper
		{
			get { return ClientScriptHelper.GetCurrent(this); }
		}

		/// <summary>Shows (the wait cursor) or hides the busy signal of the page's window while the page loads.</summary>
		public void DisplayBusySignal(bool display)
		{
			ClientScriptHelper.RegisterStartupScript("busySignal", "document.body.style.cursor = '" + (display ? "wait" : "default") + "';", true);
		}

		/// <summary>Hides the busy signal of the window that opened the page (the frameset) once the page is loaded.</summary>
		public void RegisterHideBusySignalScript()
		{
			ClientScriptHelper.RegisterStartupScript("hideBusySignal", "if (window.top.document.body) window.top.document.body.style.cursor = 'default';", true);
		}

		/// <summary>The user's PLM session.</summary>
		public ISmSession SmSession
		{
			get { return SessionUtility.SmSession; }
		}

		/// <summary>The URL of a style sheet of the styles folder.</summary>
		public string GetStylePath(string stylesFolder, string fileName, PageInput input, bool isPopup)
		{
			return stylesFolder + fileName;
		}

		/// <summary>The page's own state, kept in its view state with the controls' state.</summary>
		public virtual object SaveState()
		{
			return null;
		}

		public virtual void LoadState(object state)
		{
		}

		protected override object SaveViewState()
		{
			return new Pair(base.SaveViewState(), SaveState());
		}

		protected override void LoadViewState(object savedState)
		{
			Pair state = (Pair)savedState;
			base.LoadViewState(state.First);
			LoadState(state.Second);
		}

		private static ViewStateProviderBase Provider
		{
			get
			{
				string typeName = ConfigurationManager.AppSettings[ViewStateProviderKey];
				return string.IsNullOrEmpty(typeName) ? null : (ViewStateProviderBase)Activator.CreateInstance(Type.GetType(typeName, true));
			}
		}

		/// <summary>With a provider, the page's hidden view state field holds only the name the state is kept under.</summary>
		protected override void SavePageStateToPersistenceMedium(object state)
		{
			ViewStateProviderBase provider = Provider;
			if (provider == null)
			{
				base.SavePageStateToPersistenceMedium(state);
				return;
			}
			string name = Guid.NewGuid().ToString("N");
			provider.SavePageState(name, state);
			base.SavePageStateToPersistenceMedium(name);
		}

		protected override object LoadPageStateFromPersistenceMedium()
		{
			ViewStateProviderBase provider = Provider;
			object state = base.LoadPageStateFromPersistenceMedium();
			if (provider == null)
			{
				return state;
			}
			string name = ((Pair)state).Second as string;
			return name == null ? null : provider.LoadPageState(name);
		}
	}
}
