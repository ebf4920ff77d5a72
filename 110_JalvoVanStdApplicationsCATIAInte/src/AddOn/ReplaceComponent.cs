/*
 * Sets up the screens used to replace a component: it sets titles and swaps the host's menus for
 * hard-coded entries. For most command sections it clears the existing contexts, then gets the
 * SmartMenu service from the session, creates new command and item lists, adds the entries, wires
 * each one to a URL or the onCancel callback and assigns the list as HardCodedMenuItems. Ok
 * commands point at the name returned by RetrieveOpenFileFuctionName. On the Toolbar scenario it
 * hides logout and adds Search, "All <main class>" and previous/forward buttons. Search command
 * sections are matched but left unchanged.
 */
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartMenu;
using JalvoVan.Std.Web.External;
using Telerik.Web.UI;
using System.Web;
using JalvoVan.Std.Web;
using Search = JalvoVan.Std.Web.External.Search;
using SearchResults = JalvoVan.Std.Web.External.SearchResults;
using MainDesktopObjects = JalvoVan.Std.Web.External.MainDesktopObjects;
using Toolbar = JalvoVan.Std.Web.External.Toolbar;
using LeadingObject = JalvoVan.Std.Web.External.LeadingObject;

namespace JalvoVan.Std.Applications.CATIAIntegration.AddOn {
	/// <summary>
	/// Summary description for ReplaceComponent.
	/// </summary>
	public class ReplaceComponent : IAddOn {
		/// <summary>
		/// The class keeps no state, so its output depends only on the scenario, the data, the
		/// request query string and the session.
		/// </summary>
		public ReplaceComponent() {
		}

		public void UpdateView(ScenarioType type, object data) {
			switch (type) {
				case ScenarioType.Search:
					Search.IViewData viewData = (Search.IViewData)data;
					viewData.View.Title = NlsUtility.GetTranslatedMessageToHtml("LBLSEARCH", "Search");
					break;
				case ScenarioType.SearchResults:
					SearchResults.IViewData searchResultsData = (SearchResults.IViewData)data;
					searchResultsData.View.Title = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.WebEditor", "LBLSEARCHRESULTS", "Search Results");
					break;
				case ScenarioType.MainDesktopObject:
					MainDesktopObjects.IViewData mainDesktopObjectData = (MainDesktopObjects.IViewData)data;
					// Only an exact, case-sensitive "co" sets the Project Browser title; null or
					// any other value, such as the "mco" sent by ProjectSelector, keeps the host's
					// title.
					string mode = HttpContext.Current.Request.QueryString["MODE"];
					if (mode == "co") {
						mainDesktopObjectData.View.Title = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLPROJECTBROWSER", "Project Browser");
					}
					break;
			}
		}

		public void UpdateCommands(ScenarioType type, object data) {
			switch (type) {
				case ScenarioType.SearchResults:
					SearchResults.ICommandsData searchResultsCommands = (SearchResults.ICommandsData)data;
					switch (searchResultsCommands.Section) {
						case SearchResults.Section.ToolBar:
							// The contexts are cleared before the hard-coded items are attached.
							searchResultsCommands.Commands.ClearContexts();
							ISmMenuItems hardCodedItemsOk = null;
							ISmMenuCommands smMenuCommandsOk = null;
							ISmMenu menuOk = null;
							// The "as" cast yields null if the service is not an ISmMenu, and the
							// next line then throws NullReferenceException.
							menuOk = searchResultsCommands.SmSession.GetService("SmartMenu.SmMenu") as ISmMenu;
							smMenuCommandsOk = menuOk.NewMenuCommands();
							hardCodedItemsOk = menuOk.NewMenuItems();
							string ok = JalvoVan.Std.Web.NlsUtility.GetTranslatedMessage("jalvovan.std.NLS.Controls.WebEditor", "BTNEXECUTEQUERY.NAMOK", "Ok");
							// Ok goes in at index 0 and Cancel at index 1, and both labels are
							// translated from the WebEditor resources.
							JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(hardCodedItemsOk, smMenuCommandsOk, 0, "std.OK", ok, "");
							// Ok uses an empty target and passes false, while the Cancel callback
							// passes true.
							searchResultsCommands.Commands.SetCommandUrl("std.OK", Utilities.RetrieveOpenFileFuctionName(), string.Empty, false);
							string cancel = JalvoVan.Std.Web.NlsUtility.GetTranslatedMessage("jalvovan.std.NLS.Controls.WebEditor", "NAMACCANCEL", "Cancel");
							JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(hardCodedItemsOk, smMenuCommandsOk, 1, "std.WEDCancel", cancel, "");
							searchResultsCommands.Commands.SetCallback("std.WEDCancel", "onCancel", true, null);
							// The list is assigned only after both entries are added.
							searchResultsCommands.Commands.HardCodedMenuItems = hardCodedItemsOk;
							break;
					}
					break;
				case ScenarioType.Search:
					Search.ICommandsData searchCommands = (Search.ICommandsData)data;
					switch (searchCommands.Section) {
						case Search.Section.Context:
							break;
						case Search.Section.ToolBar:
							break;
						case Search.Section.SearchBar:
							break;
					}
					break;
				case ScenarioType.MainDesktopObject:
					MainDesktopObjects.ICommandsData mainDesktopObjectsCommands = (MainDesktopObjects.ICommandsData)data;
					switch (mainDesktopObjectsCommands.Section) {
						case MainDesktopObjects.Section.Context:
							mainDesktopObjectsCommands.Commands.ClearContexts();
							ISmMenuItems hardCodedItemsCancel = null;
							ISmMenuCommands smMenuCommandsCancel = null;
							ISmMenu menuCancel = null;
							menuCancel = mainDesktopObjectsCommands.SmSession.GetService("SmartMenu.SmMenu") as ISmMenu;
							smMenuCommandsCancel = menuCancel.NewMenuCommands();
							hardCodedItemsCancel = menuCancel.NewMenuItems();
							// Only a Cancel entry is added here, at index 1 and with the literal
							// label "Cancel" rather than a translated one.
							JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(hardCodedItemsCancel, smMenuCommandsCancel, 1, "std.WEDCancel", "Cancel", "");
							mainDesktopObjectsCommands.Commands.SetCallback("std.WEDCancel", "onCancel", true, null);
							mainDesktopObjectsCommands.Commands.HardCodedMenuItems = hardCodedItemsCancel;
							break;
						case MainDesktopObjects.Section.ContextMenu:
							// The context menu is cleared and gets no replacement entries.
							mainDesktopObjectsCommands.Commands.ClearContexts();
							break;
					}
					break;
				case ScenarioType.LeadingObject:
					LeadingObject.ICommandsData leadingObject = (LeadingObject.ICommandsData)data;
					switch (leadingObject.Section) {
						case LeadingObject.Section.Context:
							leadingObject.Commands.ClearContexts();
							ISmMenuItems hardCodedItemsOkCancel = null;
							ISmMenuCommands smMenuCommandsOkCancel = null;
							ISmMenu menuOkCancel = null;
							menuOkCancel = leadingObject.SmSession.GetService("SmartMenu.SmMenu") as ISmMenu;
							smMenuCommandsOkCancel = menuOkCancel.NewMenuCommands();
							hardCodedItemsOkCancel = menuOkCancel.NewMenuItems();
							// These Ok and Cancel labels are literals and are not translated.
							JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(hardCodedItemsOkCancel, smMenuCommandsOkCancel, 0, "std.OK", "Ok", "");
							leadingObject.Commands.SetCommandUrl("std.OK", Utilities.RetrieveOpenFileFuctionName(), string.Empty, false);
							JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(hardCodedItemsOkCancel, smMenuCommandsOkCancel, 1, "std.WEDCancel", "Cancel", "");
							leadingObject.Commands.SetCallback("std.WEDCancel", "onCancel", true, null);
							leadingObject.Commands.HardCodedMenuItems = hardCodedItemsOkCancel;
							break;
						case LeadingObject.Section.ContextMenu:
							leadingObject.Commands.ClearContexts();
							break;
					}
					break;
				case ScenarioType.Toolbar:
					Toolbar.ICommandsData toolbarCommands = (Toolbar.ICommandsData)data;
					toolbarCommands.Commands.ClearContexts();
					// The logout link is hidden before the toolbar items are built.
					toolbarCommands.LogoutHyperLink.Visible = false;
					ISmMenuItems hardCodedItems = null;
					ISmMenuCommands smMenuCommands = null;
					ISmMenu menu = null;
					menu = toolbarCommands.SmSession.GetService("SmartMenu.SmMenu") as ISmMenu;
					smMenuCommands = menu.NewMenuCommands();
					hardCodedItems = menu.NewMenuItems();
					string searchMenu = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.WebEditor", "LBLSEARCH", "Search");
					JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(hardCodedItems, smMenuCommands, 0, "mnuSearch", searchMenu, "SearchOff.gif");
					// Search opens the WebEditor Searches view in the "Content" target with true,
					// while All passes false.
					toolbarCommands.Commands.SetCommandUrl("mnuSearch", JalvoVan.Std.Applications.WebEditor.Constants.View.Searches, "Content", true);

					short mainClassId = JalvoVan.Std.Foundation.SessionUtility.SmSession.MetaInfo.MainClassId;
					// The main class comes from the session's meta info, and its external name
					// fills {0}; with the default text, a class named Part gives "All Part".
					string className = JalvoVan.Std.Foundation.SessionUtility.SmSession.MetaInfo.get_SmClass(mainClassId).ExternalName;
					object[] fields = { className };
					string captionOfAll = NlsUtility.GetTranslatedFormatMessageToHtml("jalvovan.std.NLS.Controls.WebEditor", "LBLALL", "All {0}", fields);
					string navigateUrl = string.Empty;
					JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(hardCodedItems, smMenuCommands, 0, "mnuAllProjects", captionOfAll, "MainClassOff.gif");
					PageParametersCollection pageParameters = new PageParametersCollection();
					pageParameters["MODE"] = "mco";
					// The add-on manager builds the Object view URL from the MODE=mco parameter.
					navigateUrl = toolbarCommands.AddOnManager.GenerateNavigateUrl(JalvoVan.Std.Applications.WebEditor.Constants.View.Object, pageParameters);
					toolbarCommands.Commands.SetCommandUrl("mnuAllProjects", navigateUrl, "Content", false);
					toolbarCommands.Commands.HardCodedMenuItems = hardCodedItems;

					// The previous and forward buttons are added after the hard-coded items are
					// assigned.
					Utilities.AddPreviousForwardButtonsToToolbar(toolbarCommands);
					break;
			}

		}
	}
}
