/*
 * Adapts the generic Search, SearchResults, MainDesktopObject and Add screens into a "Connect To"
 * selector. The constructor stores two name arrays, and UpdateView appends them to the search
 * filters and sets translated titles and help text. UpdateCommands builds navigation URLs that
 * carry the current request's CAD parameters and wires them, with an onCancel callback, onto menu
 * commands by scenario and section. The host passes a scenario type together with a data object
 * whose interface must match that type, or the explicit cast throws InvalidCastException. Any
 * scenario type or section not listed leaves the data unchanged.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartMenu;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Web;
using JalvoVan.Std.Web.External;
using JalvoVan.Std.Foundation;
using System;
using Telerik.Web.UI;
using System.Resources;
using Add = JalvoVan.Std.Web.External.Add;
using Search = JalvoVan.Std.Web.External.Search;
using SearchResults = JalvoVan.Std.Web.External.SearchResults;
using MainDesktopObjects = JalvoVan.Std.Web.External.MainDesktopObjects;

namespace JalvoVan.Std.Applications.CATIAIntegration.AddOn {
	#region ProjectSelector Add-On

	/// <summary>
	/// Summary description for ProjectSelector.
	/// </summary>
	public class ProjectSelector : IAddOn {
		/// <summary>
		/// Class behavior names that are appended to the Search filter and to no other filter.
		/// </summary>
		private string[] catiaClassBehaviors;
		/// <summary>
		/// Class names that are appended to both the Search filter and the Add filter.
		/// </summary>
		private string[] classNames;

		/// <summary>
		/// Contructor
		/// </summary>
		/// <param name="catiaClassBehaviors"></param>
		/// <param name="classNames"></param>
		public ProjectSelector(string[] catiaClassBehaviors, string[] classNames) {
			// The arrays are stored as given, with no copy or check, and are read again on each
			// UpdateView call.
			this.classNames = classNames;
			this.catiaClassBehaviors = catiaClassBehaviors;
		}

		private string[] CatiaClassBehaviors {
			get { return catiaClassBehaviors; }
		}

		private string[] ClassNames {
			get { return classNames; }
		}

		/// <summary>
		/// According to view type plugin the owner objects from 
		/// selector- help Msg etc....
		/// </summary>
		/// <param name="type"></param>
		/// <param name="data"></param>
		public void UpdateView(ScenarioType type, object data) {
			// Each case casts data to the IViewData of its own scenario's namespace, so the object
			// must match the scenario type.
			switch (type) {
				#region Search view scenario type
				case ScenarioType.Search:
					Search.IViewData viewData = (Search.IViewData)data;

					// Labels come from the Catia add-on resource set by key, such as LBLCONNECTTO,
					// and are returned already formatted for HTML.
					viewData.View.Title = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLCONNECTTO", "Connect To");
					// AddRange appends to the filter's existing class list rather than replacing
					// it, so names the host already placed there are kept.
					viewData.Filter.ClassNames.AddRange(ClassNames);
					// Behavior names are added here only; SearchResults, MainDesktopObject and Add
					// get no behavior filter.
					viewData.Filter.ClassBehaviorNames.AddRange(CatiaClassBehaviors);


					break;
				#endregion

				#region SearchResults view scenario type
				case ScenarioType.SearchResults:
					SearchResults.IViewData searchResultsData = (SearchResults.IViewData)data;

					searchResultsData.View.Title = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLCONNECTTO", "Connect To");
					// The title and the context caption share the same LBLCONNECTTO text.
					searchResultsData.View.ContextCaption = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLCONNECTTO", "Connect To");

					// The short help string and the longer help message are set only for
					// SearchResults and MainDesktopObject.
					searchResultsData.View.HelpString = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLSELECTOR", "Selector");
					searchResultsData.View.HelpMessage = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLSELECTORHELP", "Please select an object to connect the added components to Jalvovan.");
					break;
				#endregion

				#region MainDesktopObject view scenario type
				case ScenarioType.MainDesktopObject:
					MainDesktopObjects.IViewData mainDesktopObjectsData = (MainDesktopObjects.IViewData)data;

					// This screen's title uses LBLSAVE, while its context caption still reads
					// Connect To.
					mainDesktopObjectsData.View.Title = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLSAVE", "Save");
					mainDesktopObjectsData.View.ContextCaption = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLCONNECTTO", "Connect To");

					mainDesktopObjectsData.View.HelpString = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLSELECTOR", "Selector");
					mainDesktopObjectsData.View.HelpMessage = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLSELECTORHELP", "Please select an object to connect the added components to Jalvovan.");

					break;
				#endregion

				#region Add view scenario type
				case ScenarioType.Add:
					Add.IViewData addData = (Add.IViewData)data;
					addData.View.Title = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLCONNECTTO", "Connect To");
					addData.View.ContextCaption = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLCONNECTTO", "Connect To");
					// The Add screen is not registered with the context manager.
					addData.View.AddToContextManager = false;
					// Only class names are added for Add, not behavior names.
					addData.Filter.ClassNames.AddRange(ClassNames);
					break;
				#endregion
			}

		}

		/// <summary>
		/// According to command plugin the owner menu-comands items
		/// </summary>
		/// <param name="type"></param>
		/// <param name="data"></param>
		public void UpdateCommands(ScenarioType type, object data) {

			// Carries the current request's ap.HAN, ap.HAVP, ap.TID and ap.OID into every command
			// URL so each screen keeps the same CAD context. A missing parameter gives an empty
			// value, such as "ap.TID=". The values are URL encoded before they are concatenated.
			// ap.AMS and ap.CS are always forced to FALSE and TRUE.
			string queryStringCommon = "ap.HAN" + "=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request["ap.HAN"]) +
				"&" + "ap.HAVP" + "=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request["ap.HAVP"]) +
				"&" + "ap.TID" + "=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request["ap.TID"]) +
				"&" + "ap.OID" + "=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request["ap.OID"]) +
				"&" + "ap.AMS" + "=" + "FALSE" + "&" + "ap.CS" + "=" + "TRUE";

			// With ap.HAN "a b" in the request, this gives the ProjectSelector view followed by
			// "?MODE=mco&ap.HAN=a+b&…", because UrlEncode turns a space into "+".
			string urlProject = Constants.View.ProjectSelector + "?" + "MODE" + "=" + "mco";
			urlProject = urlProject + "&" + queryStringCommon;

			string urlOk = "";
			// Because urlOk is empty, urlOkATAB is only "?" plus the common query, such as
			// "?ap.HAN=…&ap.CS=TRUE".
			string urlOkATAB = urlOk + "?" + queryStringCommon;
			string urlSkip = "";

			// Saved searches and Find both open the WebEditor Searches view and differ only in
			// mode, SS or QBA.
			string urlSavedSearches = JalvoVan.Std.Applications.WebEditor.Constants.View.Searches + "?" + "mode" + "=" + "SS" + "&" + queryStringCommon;
			string urlFind = JalvoVan.Std.Applications.WebEditor.Constants.View.Searches + "?" + "mode" + "=" + "QBA" + "&" + queryStringCommon;

			// ScenarioRedirect is a format string whose placeholder takes the page extension;
			// RT=NO and the common query are then appended.
			string createUrl = String.Format(Constants.Url.ScenarioRedirect, ApplicationUtility.GetPagesExtension());
			createUrl += "?" + "RT" + "=" + "NO";
			createUrl += "&" + queryStringCommon;
			// Home, SavedSearches, Find and CreateNewObject get the same URLs in Search Context,
			// SearchResults ToolBar, MainDesktopObject SearchBar and Add Context, and every URL
			// command targets "_parent".
			switch (type) {
				#region Search Command Scenario type
				case ScenarioType.Search:
					Search.ICommandsData searchCommands = (Search.ICommandsData)data;
					switch (searchCommands.Section) {
						#region Handle Context section

						case Search.Section.Context:
							// The Search and ProjectSelector contexts are added before their
							// command URLs are set.
							searchCommands.Commands.AddContext(Constants.MenuContext.Search);
							searchCommands.Commands.AddContext(Constants.MenuContext.ProjectSelector);

							searchCommands.Commands.SetCommandUrl(Constants.MenuCommand.Home, urlProject, "_parent", true);
							searchCommands.Commands.SetCommandUrl(Constants.MenuCommand.SavedSearches, urlSavedSearches, "_parent", true);
							searchCommands.Commands.SetCommandUrl(Constants.MenuCommand.Find, urlFind, "_parent", true);
							searchCommands.Commands.SetCommandUrl(Constants.MenuCommand.CreateNewObject, createUrl, "_parent", true);

							break;
						#endregion

						#region Handle Tool bar section

						case Search.Section.ToolBar:
							searchCommands.Commands.AddContext(Constants.MenuContext.ProjectSelector);
							// Cancel runs the client callback onCancel instead of a URL, while
							// Skip navigates to urlSkip.
							searchCommands.Commands.SetCallback(Constants.MenuCommand.ProjectSelectorCancel, "onCancel", true, null);
							searchCommands.Commands.SetCommandUrl(Constants.MenuCommand.Skip, urlSkip, "_parent", true);

							break;
						#endregion
					}

					break;
				#endregion

				#region SearchResults Command Scenario type
				case ScenarioType.SearchResults:
					SearchResults.ICommandsData searchResultsCommands = (SearchResults.ICommandsData)data;

					switch (searchResultsCommands.Section) {
						#region Handle Tool bar section

						// SearchResults handles only its toolbar, which joins the navigation
						// commands, Cancel/Skip and Ok on one bar.
						case SearchResults.Section.ToolBar:
							searchResultsCommands.Commands.AddContext(Constants.MenuContext.Search);
							searchResultsCommands.Commands.AddContext(Constants.MenuContext.ProjectSelector);

							searchResultsCommands.Commands.SetCommandUrl(Constants.MenuCommand.Home, urlProject, "_parent", true);
							searchResultsCommands.Commands.SetCommandUrl(Constants.MenuCommand.SavedSearches, urlSavedSearches, "_parent", true);
							searchResultsCommands.Commands.SetCommandUrl(Constants.MenuCommand.Find, urlFind, "_parent", true);
							searchResultsCommands.Commands.SetCommandUrl(Constants.MenuCommand.CreateNewObject, createUrl, "_parent", true);

							searchResultsCommands.Commands.AddContext(Constants.MenuContext.ProjectSelector);
							searchResultsCommands.Commands.SetCallback(Constants.MenuCommand.ProjectSelectorCancel, "onCancel", true, null);
							searchResultsCommands.Commands.SetCommandUrl(Constants.MenuCommand.Skip, urlSkip, "_parent", true);
							// The Ok context is added only here and in MainDesktopObject Context,
							// and both point Ok at urlOkATAB.
							searchResultsCommands.Commands.AddContext(Constants.MenuContext.Ok);
							searchResultsCommands.Commands.SetCommandUrl(Constants.MenuCommand.Ok, urlOkATAB, "_parent", true);

							break;
						#endregion
					}
					break;
				#endregion
				#region MainDesktopObject Command Scenario type
				case ScenarioType.MainDesktopObject:
					MainDesktopObjects.ICommandsData mainDesktopObjectsCommands = (MainDesktopObjects.ICommandsData)data;

					switch (mainDesktopObjectsCommands.Section) {
						#region Handle Context section

						case MainDesktopObjects.Section.Context:
							mainDesktopObjectsCommands.Commands.AddContext(Constants.MenuContext.ProjectSelector);
							mainDesktopObjectsCommands.Commands.SetCallback(Constants.MenuCommand.ProjectSelectorCancel, "onCancel", true, null);
							mainDesktopObjectsCommands.Commands.SetCommandUrl(Constants.MenuCommand.Skip, urlSkip, "_parent", true);
							mainDesktopObjectsCommands.Commands.AddContext(Constants.MenuContext.Ok);
							mainDesktopObjectsCommands.Commands.SetCommandUrl(Constants.MenuCommand.Ok, urlOkATAB, "_parent", true);
							break;
						#endregion

						#region Handle Context menu section

						// The context menu section matches but changes nothing.
						case MainDesktopObjects.Section.ContextMenu:

							break;
						#endregion
						#region Handle SearchBar

						case MainDesktopObjects.Section.SearchBar:
							mainDesktopObjectsCommands.Commands.AddContext(Constants.MenuContext.Search);
							mainDesktopObjectsCommands.Commands.AddContext(Constants.MenuContext.ProjectSelector);

							mainDesktopObjectsCommands.Commands.SetCommandUrl(Constants.MenuCommand.Home, urlProject, "_parent", true);
							mainDesktopObjectsCommands.Commands.SetCommandUrl(Constants.MenuCommand.SavedSearches, urlSavedSearches, "_parent", true);
							mainDesktopObjectsCommands.Commands.SetCommandUrl(Constants.MenuCommand.Find, urlFind, "_parent", true);
							mainDesktopObjectsCommands.Commands.SetCommandUrl(Constants.MenuCommand.CreateNewObject, createUrl, "_parent", true);
							break;
						#endregion
					}
					break;
				#endregion
				#region Add Commands Scenario type
				case ScenarioType.Add:
					Add.ICommandsData addCommands = (Add.ICommandsData)data;

					switch (addCommands.Section) {
						#region Handle Context section

						case Add.Section.Context:
							addCommands.Commands.AddContext(Constants.MenuContext.Search);
							addCommands.Commands.AddContext(Constants.MenuContext.ProjectSelector);

							addCommands.Commands.SetCommandUrl(Constants.MenuCommand.Home, urlProject, "_parent", true);
							addCommands.Commands.SetCommandUrl(Constants.MenuCommand.SavedSearches, urlSavedSearches, "_parent", true);
							addCommands.Commands.SetCommandUrl(Constants.MenuCommand.Find, urlFind, "_parent", true);
							addCommands.Commands.SetCommandUrl(Constants.MenuCommand.CreateNewObject, createUrl, "_parent", true);
							break;
						#endregion
						#region Handle Tool bar section

						// The Add toolbar gets Cancel and Skip only, with no Ok command.
						case Add.Section.ToolBar:
							addCommands.Commands.AddContext(Constants.MenuContext.ProjectSelector);

							addCommands.Commands.SetCallback(Constants.MenuCommand.ProjectSelectorCancel, "onCancel", true, null);
							addCommands.Commands.SetCommandUrl(Constants.MenuCommand.Skip, urlSkip, "_parent", true);
							break;
						#endregion
					}
					break;
				#endregion
			}

		}
	}

	#endregion
}
