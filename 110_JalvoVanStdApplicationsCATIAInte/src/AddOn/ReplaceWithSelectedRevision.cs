/*
 * Tailors the web editor's frame titles and toolbars for the replace-with-selected-revision flow.
 * UpdateView sets titles for each scenario, and UpdateCommands rebuilds toolbars so the user can
 * confirm a choice or cancel back to CATIA. Both methods switch on the ScenarioType and cast the
 * untyped data argument to the interface for that scenario, so callers must pass the data type
 * that fits the scenario. Menus come from the SmartMenu service on the session held by the command
 * data. Items and commands are created, filled with hard-coded entries, and then assigned to
 * Commands.HardCodedMenuItems. Scenarios not listed fall to empty default branches and are left
 * unchanged.
 */
using System;

using System.Web;

using JalvoVan.Std.Applications.WebEditor;
using JalvoVan.Std.Applications.CATIAIntegration.Constants;

using JalvoVan.Std.Data;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Web;
using JalvoVan.Std.Web.External;
using JalvoVan.Std.Interop;
using JalvoVan.Std.Interop.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartMenu;
using JalvoVan.Std.Web.External.MainDesktopObjects;
using Search = JalvoVan.Std.Web.External.Search;
using SearchResults = JalvoVan.Std.Web.External.SearchResults;
using Toolbar = JalvoVan.Std.Web.External.Toolbar;
using LeadingObject = JalvoVan.Std.Web.External.LeadingObject;

namespace JalvoVan.Std.Applications.CATIAIntegration.AddOn
{
    /// <summary>
    /// Represents the customization layer for replace component with selected revision command.
    /// </summary>
    public class ReplaceWithSelectedRevision : IAddOn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReplaceWithSelectedRevision"/> class.
        /// </summary>
        public ReplaceWithSelectedRevision()
            : base()
        {
        }

        #region IAddOn Members

        #region Update View

        /// <summary>
        /// Updates the frame title.
        /// </summary>
        /// <param name="type">The type of the request.</param>
        /// <param name="data">The data.</param>
        public void UpdateView(ScenarioType type, Object data)
        {
            // Each case relies on data implementing the view interface of its scenario; the as
            // cast yields null for any other type, and the following Title assignment would then
            // throw a NullReferenceException.
            switch (type)
            {
                case ScenarioType.Search:
                    {
                        Search.IViewData searchData = data as Search.IViewData;

                        // This call passes only the key and the fallback text, with no namespace
                        // argument, unlike the other NLS lookups in this class, which name the
                        // WebEditor or Catia resource namespace.
                        searchData.View.Title = NlsUtility.GetTranslatedMessageToHtml("LBLSEARCH","Search");
                    }
                    break;

                case ScenarioType.CatiaSearchResults:
                    {
                        SearchResults.IViewData searchResultsData = data as SearchResults.IViewData;

                        searchResultsData.View.Title = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.WebEditor", "LBLSEARCHRESULTS", "Search Results");
                    }
                    break;

                case ScenarioType.CatiaObject:
                    {
                        IViewData dataWithFrameView = data as IViewData;

                        // The title depends on MODE in the current HTTP request's query string, so
                        // this branch needs HttpContext.Current to be set; a missing MODE gives
                        // null, which a C# string switch sends to the empty default.
                        string navigateUrlMode = HttpContext.Current.Request.QueryString["MODE"];

                        switch (navigateUrlMode)
                        {
                            // Only MODE=co retitles the frame as Project Browser, taken from the
                            // Catia add-on namespace; any other mode, including the mco value set
                            // by the Save toolbar link below, keeps the existing title.
                            case "co":
                                {
                                    dataWithFrameView.View.Title = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLPROJECTBROWSER", "Project Browser");
                                }
                                break;

                            default:
                                {
                                }
                                break;
                        }
                    }
                    break;

                default:
                    {
                    }
                    break;
            }
        }

        #endregion

        #region Update Commands

        /// <summary>
        /// Updates the commands.
        /// </summary>
        /// <param name="type">The type of the request.</param>
        /// <param name="data">The data.</param>
        public void UpdateCommands(ScenarioType type, Object data)
        {
            // Each populated branch calls ClearContexts on its Commands before installing a new
            // hard-coded menu, so the menu built here replaces, rather than extends, the context
            // entries.
            switch (type)
            {
                case ScenarioType.CatiaSearchResults:
                    {
                        SearchResults.ICommandsData commandsData = data as SearchResults.ICommandsData;

                        switch (commandsData.Section)
                        {
                            case SearchResults.Section.Toolbar:
                                {
                                    // Contexts are cleared before the hard-coded Ok and Cancel
                                    // items are installed on the search results toolbar.
                                    commandsData.Commands.ClearContexts();

                                    ISmMenuItems menuItems = null;
                                    ISmMenuCommands menuCommands = null;
                                    ISmMenu menuObj = null;

                                    // The SmartMenu service is taken from the session on the
                                    // command data; NewMenuCommands and NewMenuItems supply the
                                    // empty collections that AddHardCodedMenuItem fills in pairs.
                                    menuObj = commandsData.SmSession.GetService("SmartMenu.SmMenu") as ISmMenu;
                                    menuCommands = menuObj.NewMenuCommands();
                                    menuItems = menuObj.NewMenuItems();

                                    string menuText = string.Empty;

                                    menuText = NlsUtility.GetTranslatedMessage("jalvovan.std.NLS.Controls.WebEditor", "BTNEXECUTEQUERY.NAMOK", "Ok");
                                    // Ok is placed at position 0 with no image, and its id std.OK
                                    // is then bound through SetCommandUrl to the name returned by
                                    // RetrieveOpenFileFuctionName, with an empty target and the
                                    // final flag false.
                                    JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(menuItems, menuCommands, 0, "std.OK", menuText, string.Empty);
                                    commandsData.Commands.SetCommandUrl("std.OK", Utilities.RetrieveOpenFileFuctionName(), string.Empty, false);

                                    // Cancel is placed at position 1, after Ok.
                                    menuText = NlsUtility.GetTranslatedMessage("jalvovan.std.NLS.Controls.WebEditor", "NAMACCANCEL", "Cancel");
                                    JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(menuItems, menuCommands, 1, "std.WEDCancel", menuText, string.Empty);
                                    // The Cancel item is wired by SetCallback to the onCancel
                                    // event name, which Constants.EventName lists as a CATIA
                                    // callback.
                                    commandsData.Commands.SetCallback("std.WEDCancel", Constants.EventName.Cancel, true);

                                    // The collection is assigned only after both items are added,
                                    // so the toolbar receives the finished menu.
                                    commandsData.Commands.HardCodedMenuItems = menuItems;
                                }
                                break;
                        }
                    }
                    break;

                case ScenarioType.Search:
                    {
                        Search.ICommandsData commandsData = data as Search.ICommandsData;

                        // Every listed search section is matched but left unchanged, so the
                        // standard search toolbar, criteria and buttons stay as provided.
                        switch (commandsData.Section)
                        {
                            case Search.Section.Toolbar:
                            case Search.Section.Criteria:
                            case Search.Section.Buttons:
                                {
                                }
                                break;
                        }
                    }
                    break;

                case ScenarioType.CatiaObject:
                    {
                        ICommandsData commandsData = data as ICommandsData;

                        switch (commandsData.Section)
                        {
                            case Section.Toolbar:
                                {
                                    // The object view toolbar gets the same Ok item as the search
                                    // results toolbar, at position 0 and bound to the open-file
                                    // function.
                                    commandsData.Commands.ClearContexts();

                                    ISmMenuItems menuItems = null;
                                    ISmMenuCommands menuCommands = null;
                                    ISmMenu menuObj = null;

                                    menuObj = commandsData.SmSession.GetService("SmartMenu.SmMenu") as ISmMenu;

                                    menuCommands = menuObj.NewMenuCommands();
                                    menuItems = menuObj.NewMenuItems();

                                    string menuText = string.Empty;

                                    menuText = NlsUtility.GetTranslatedMessage("jalvovan.std.NLS.Controls.WebEditor", "BTNEXECUTEQUERY.NAMOK", "Ok");
                                    JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(menuItems, menuCommands, 0, "std.OK", menuText, string.Empty);
                                    commandsData.Commands.SetCommandUrl("std.OK", Utilities.RetrieveOpenFileFuctionName(), string.Empty, false);

                                    // Here only Ok is added as a menu item, while the
                                    // std.WEDCancel id still receives the onCancel callback.
                                    commandsData.Commands.SetCallback("std.WEDCancel", Constants.EventName.Cancel, true);

                                    commandsData.Commands.HardCodedMenuItems = menuItems;
                                }
                                break;

                            case Section.Content:
                                {
                                    // The content section only has its contexts cleared; no
                                    // hard-coded items are added for it.
                                    commandsData.Commands.ClearContexts();
                                }
                                break;
                        }
                    }
                    break;

                case ScenarioType.LeadingObject:
                    {
                        // The leading object toolbar repeats the search results menu: Ok at
                        // position 0 is bound to the open-file function, and Cancel at position 1
                        // raises onCancel.
                        LeadingObject.ICommandsData commandsData = data as LeadingObject.ICommandsData;

                        switch (commandsData.Section)
                        {
                            case LeadingObject.Section.Toolbar:
                                {
                                    commandsData.Commands.ClearContexts();

                                    ISmMenuItems menuItems = null;
                                    ISmMenuCommands menuCommands = null;
                                    ISmMenu menuObj = null;

                                    menuObj = commandsData.SmSession.GetService("SmartMenu.SmMenu") as ISmMenu;

                                    menuCommands = menuObj.NewMenuCommands();
                                    menuItems = menuObj.NewMenuItems();

                                    string menuText = string.Empty;

                                    menuText = NlsUtility.GetTranslatedMessage("jalvovan.std.NLS.Controls.WebEditor", "BTNEXECUTEQUERY.NAMOK", "Ok");
                                    JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(menuItems, menuCommands, 0, "std.OK", menuText, string.Empty);
                                    commandsData.Commands.SetCommandUrl("std.OK", Utilities.RetrieveOpenFileFuctionName(), string.Empty, false);

                                    menuText = NlsUtility.GetTranslatedMessage("jalvovan.std.NLS.Controls.WebEditor", "NAMACCANCEL", "Cancel");
                                    JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(menuItems, menuCommands, 1, "std.WEDCancel", menuText, string.Empty);
                                    commandsData.Commands.SetCallback("std.WEDCancel", Constants.EventName.Cancel, true);

                                    commandsData.Commands.HardCodedMenuItems = menuItems;
                                }
                                break;

                            case LeadingObject.Section.Content:
                                {
                                    // As with the object view, the leading object content section
                                    // is cleared and gets no replacement items.
                                    commandsData.Commands.ClearContexts();
                                }
                                break;
                        }
                    }
                    break;

                case ScenarioType.Save:
                    {
                        Toolbar.ICommandsData commandsData = data as Toolbar.ICommandsData;

                        // The Save scenario builds the top toolbar. It hides the logout link,
                        // replaces the contexts with Search and All <main class> entries, and then
                        // appends previous and forward buttons.
                        commandsData.Commands.ClearContexts();

                        commandsData.LogoutHyperLink.Visible = false;

                        ISmMenuItems menuItems = null;
                        ISmMenuCommands menuCommands = null;
                        ISmMenu menuObj = null;

                        menuObj = commandsData.SmSession.GetService("SmartMenu.SmMenu") as ISmMenu;

                        menuCommands = menuObj.NewMenuCommands();
                        menuItems = menuObj.NewMenuItems();

                        string menuText = string.Empty;

                        menuText = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.WebEditor", "LBLSEARCH", "Search");
                        // Search uses the HTML-encoded label and SearchOff.gif; its command loads
                        // the web editor searches view into the Content frame, with the final flag
                        // true.
                        JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(menuItems, menuCommands, 0, "mnuSearch", menuText, "SearchOff.gif");
                        commandsData.Commands.SetCommandUrl("mnuSearch", WebEditor.Constants.View.Searches, "Content", true);

                        // The main class id and name are read from SessionUtility.SmSession rather
                        // than commandsData.SmSession. The external name fills {0} in LBLALL, so a
                        // main class named Project gives the label All Project.
                        short mainClassId = ((ISmMetaInfo)SessionUtility.SmSession.MetaInfo).MainClassId;
                        string mainClassName = ((ISmMetaInfo)SessionUtility.SmSession.MetaInfo).get_SmClass(mainClassId).ExternalName;

                        object[] textParameters = new object[1];
                        textParameters.SetValue(mainClassName, 0);
                        menuText = NlsUtility.GetTranslatedFormatMessageToHtml("jalvovan.std.NLS.Controls.WebEditor", "LBLALL", "All {0}", textParameters);

                        string menuHyperLink = string.Empty;

                        // This item is also passed index 0, the same position given to Search
                        // above.
                        JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(menuItems, menuCommands, 0, "mnuAllProjects", menuText, "MainClassOff.gif");

                        PageParametersCollection parameters = new PageParametersCollection();

                        // Unlike co, the value mco matches no case in UpdateView's MODE switch, so
                        // the object view opened by this link keeps its own title.
                        parameters["MODE"] = "mco";

                        // GenerateNavigateUrl combines the web editor object view with MODE=mco,
                        // and the command opens that URL in the Content frame with the final flag
                        // false.
                        menuHyperLink = commandsData.AddOnManager.GenerateNavigateUrl(WebEditor.Constants.View.Object, parameters);

                        commandsData.Commands.SetCommandUrl("mnuAllProjects", menuHyperLink, "Content", false);

                        commandsData.Commands.HardCodedMenuItems = menuItems;

                        // Previous and forward buttons are added by the shared helper only after
                        // HardCodedMenuItems has been assigned, and it works on the same command
                        // data.
                        Utilities.AddPreviousForwardButtonsToToolbar(commandsData);
                    }
                    break;

                default:
                    {
                    }
                    break;
            }
        }

        #endregion
        #endregion
    }
}
