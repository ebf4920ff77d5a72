using System;
using System.Web;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartMenu; 
using JalvoVan.Std.Web;
using JalvoVan.Std.Web.External;
using JalvoVan.Std.Web.External.Search;
using JalvoVan.Std.Web.External.SearchResults;
using JalvoVan.Std.Web.External.Toolbar;
using JalvoVan.Std.Web.External.MainDesktopObjects;
using JalvoVan.Std.Web.External.LeadingObject;
using JalvoVan.Std.Applications.WebEditor;

using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace JalvoVan.Std.Applications.CATIAIntegration.AddOn
{
    #region Open Add on class

    /// <summary>
    /// Implements the add-on for the open.
    /// </summary>
    public class Open : IAddOn, IAddOnExtendedInternal
    {
        /// <summary>
        /// Updates the view.
        /// </summary>
        /// <param name="type">Identifies the scenario type.</param>
        /// <param name="data">Data object.</param>
        public void UpdateView(ScenarioType type, object data)
        {
            // Titles match InsertComponent, except that the Project Browser title here comes from
            // the Catia resource bundle.
            switch (type)
            {
                case ScenarioType.Search://0:
                    JalvoVan.Std.Web.External.Search.IViewData viewData1 = (JalvoVan.Std.Web.External.Search.IViewData)data;
                    // Set the page title.
                    viewData1.View.Title = NlsUtility.GetTranslatedMessageToHtml("LBLSEARCH", "Search");
                    break;

                case ScenarioType.SearchResults://1:
                    JalvoVan.Std.Web.External.SearchResults.IViewData viewData = (JalvoVan.Std.Web.External.SearchResults.IViewData)data;
                    // Set the page title.
                    viewData.View.Title = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.WebEditor", "LBLSEARCHRESULTS", "Search Results");
                    break;

                //if is edit window
                case ScenarioType.MainDesktop:
                    JalvoVan.Std.Web.External.MainDesktopObjects.IViewData viewDat = (JalvoVan.Std.Web.External.MainDesktopObjects.IViewData)data;
                    string modeStartPage = System.Web.HttpContext.Current.Request.QueryString["MODE"];
                    // This is a case-sensitive match on MODE; any other value, or no value, keeps
                    // the default title.
                    if (modeStartPage == "co")
                    {
                        //add the relevant title
                        viewDat.View.Title = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLPROJECTBROWSER", "Project Browser");
                    }
                    break;

            }
        }

        /// <summary>
        /// Updates the commands.
        /// </summary>
        /// <param name="type">Scenario type.</param>
        /// <param name="data">Data object.</param>
        public void UpdateCommands(ScenarioType type, object data)
        {
            // Same command layout as InsertComponent, except that the desktop Menu section also
            // gets an OK button here, and the labels use the HTML-encoded translation calls.
            switch (type)
            {
                case ScenarioType.SearchResults://1:
                    JalvoVan.Std.Web.External.SearchResults.ICommandsData commandsData = (JalvoVan.Std.Web.External.SearchResults.ICommandsData)data;
                    switch (commandsData.Section)
                    {
                        // The grid's contexts are cleared so that only OK and Cancel remain.
                        case JalvoVan.Std.Web.External.SearchResults.Section.Grid://0:
                            // Clear all contexts.
                            commandsData.Commands.ClearContexts();

                            //---------------Add Hard Coded Menu Items-----------------

                            ISmMenuItems itemsToolbar = null;
                            // The SmartMenu service is cast with "as" and not checked, so a
                            // missing service throws on first use.
                            ISmMenuCommands cmdsToolbar = null;
                            ISmMenu smmenuToolbar = null;

                            //Connect to the SM UI CustomUIServices.
                            smmenuToolbar = commandsData.SmSession.GetService("SmartMenu.SmMenu") as ISmMenu;
                            //create menu item object
                            cmdsToolbar = smmenuToolbar.NewMenuCommands();
                            //create menu IDs object
                            itemsToolbar = smmenuToolbar.NewMenuItems();

                            //--------------Ok button---------------------------------
                            //get translated name to ok
                            string nameok = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.WebEditor", "BTNEXECUTEQUERY.NAMOK", "Ok");
                            //add and ok button
                            JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(itemsToolbar, cmdsToolbar, 0, "std.OK", nameok, string.Empty);
                            //set callback for ok
                            commandsData.Commands.SetCommandUrl("std.OK", Utilities.RetrieveOpenFileFuctionName(), string.Empty, false);

                            //------------------------------------------------------------

                            //------------------------cancel button--------------------------------
                            //get translated name to cancel
                            string name = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls", "NAMACCANCEL", "Cancel");
                            //add to toolbar a cancel button
                            JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(itemsToolbar, cmdsToolbar, 1, "std.WEDCancel", name, string.Empty);
                            //set callback to cancel
                            commandsData.Commands.SetCallback("std.WEDCancel", "onCancel", true, null);

                            //add hard code buttons
                            commandsData.Commands.HardCodedMenuItems = itemsToolbar;

                            //-----------------------------------------------------

                            break;
                    }
                    break;
                //  When in the Search page.
                case ScenarioType.Search:
                    JalvoVan.Std.Web.External.Search.ICommandsData commandData = (JalvoVan.Std.Web.External.Search.ICommandsData)data;
                    // None of the Search sections are handled; the default Search commands stay.
                    switch (commandData.Section)
                    {
                        case JalvoVan.Std.Web.External.Search.Section.Menu://0:
                        case JalvoVan.Std.Web.External.Search.Section.Options://1:
                        case JalvoVan.Std.Web.External.Search.Section.SearchResults://2:
                            break;
                    }

                    break;
                //  When in the Desktop page.
                case ScenarioType.MainDesktop:
                    // Navigation is left unchanged, Menu is replaced by OK and Cancel, and
                    // TopToolbar is emptied.
                    JalvoVan.Std.Web.External.MainDesktopObjects.ICommandsData commandDat = (JalvoVan.Std.Web.External.MainDesktopObjects.ICommandsData)data;
                    switch (commandDat.Section)
                    {
                        case JalvoVan.Std.Web.External.MainDesktopObjects.Section.Navigation://1
                            break;
                        // Unlike the other buttons, the Cancel label in this section is the
                        // literal "Cancel" and is not translated.
                        case JalvoVan.Std.Web.External.MainDesktopObjects.Section.Menu:
                            // Clear all contexts.
                            commandDat.Commands.ClearContexts();

                            //---------------Add Hard Coded Menu Items-----------------

                            ISmMenuItems itemsMenu = null;
                            ISmMenuCommands cmdsMenu = null;
                            ISmMenu smmenuMenu = null;

                            //Connect to the SM UI CustomUIServices.
                            smmenuMenu = commandDat.SmSession.GetService("SmartMenu.SmMenu") as ISmMenu;
                            //create menu item object
                            cmdsMenu = smmenuMenu.NewMenuCommands();
                            //create menu IDs object
                            itemsMenu = smmenuMenu.NewMenuItems();

                            //--------------Ok button---------------------------------
                            //get translated name to ok
                            string nameOkMenu = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.WebEditor", "BTNEXECUTEQUERY.NAMOK", "Ok");
                            //add and ok button
                            JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(itemsMenu, cmdsMenu, 0, "std.OK", nameOkMenu, string.Empty);
                            //set callback for ok
                            commandDat.Commands.SetCommandUrl("std.OK", Utilities.RetrieveOpenFileFuctionName(), string.Empty, false);

                            //------------------------------------------------------------

                            //------------------------cancel button--------------------------------
                            //add to toolbar a cancel button
                            JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(itemsMenu, cmdsMenu, 1, "std.WEDCancel", "Cancel", string.Empty);
                            //set callback to cancel
                            commandDat.Commands.SetCallback("std.WEDCancel", "onCancel", true, null);

                            //add hard code buttons
                            commandDat.Commands.HardCodedMenuItems = itemsMenu;

                            //-----------------------------------------------------
                            break;
                        // After this the top toolbar has no commands.
                        case JalvoVan.Std.Web.External.MainDesktopObjects.Section.TopToolbar://2
                            // Clear all contexts.
                            commandDat.Commands.ClearContexts();
                            break;
                    }
                    break;
                //if the scenario is of leading objects
                case ScenarioType.LeadingObjectsList://8:
                    // The leading-objects list gets OK and Cancel in its menu; its toolbar is
                    // cleared and its grid is left unchanged.
                    JalvoVan.Std.Web.External.LeadingObject.ICommandsData commanData = (JalvoVan.Std.Web.External.LeadingObject.ICommandsData)data;
                    switch (commanData.Section)
                    {
                        //grid section
                        case JalvoVan.Std.Web.External.LeadingObject.Section.Grid://1
                            break;
                        //menu section
                        case JalvoVan.Std.Web.External.LeadingObject.Section.Menu:
                            commanData.Commands.ClearContexts();

                            //---------------Add Hard Coded Menu Items-----------------

                            ISmMenuItems itemsLeading = null;
                            ISmMenuCommands cmdsLeading = null;
                            ISmMenu smmenuLeading = null;

                            //Connect to the SM UI CustomUIServices.
                            smmenuLeading = commanData.SmSession.GetService("SmartMenu.SmMenu") as ISmMenu;
                            //create menu item object
                            cmdsLeading = smmenuLeading.NewMenuCommands();
                            //create menu IDs object
                            itemsLeading = smmenuLeading.NewMenuItems();

                            //--------------Ok button---------------------------------
                            //get translated name to ok
                            string nameOkLeading = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.WebEditor", "BTNEXECUTEQUERY.NAMOK", "Ok");
                            //add and ok button
                            JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(itemsLeading, cmdsLeading, 0, "std.OK", nameOkLeading, string.Empty);
                            //set callback for ok
                            commanData.Commands.SetCommandUrl("std.OK", Utilities.RetrieveOpenFileFuctionName(), string.Empty, false);

                            //------------------------------------------------------------

                            //------------------------cancel button--------------------------------
                            //get translated name to cancel
                            string nameLeading = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.WebEditor", "NAMACCANCEL", "Cancel");
                            //add to toolbar a cancel button
                            JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(itemsLeading, cmdsLeading, 1, "std.WEDCancel", nameLeading, string.Empty);
                            //set callback to cancel
                            commanData.Commands.SetCallback("std.WEDCancel", "onCancel", true, null);

                            //add hard code buttons
                            commanData.Commands.HardCodedMenuItems = itemsLeading;

                            //-----------------------------------------------------

                            break;
                        // Cleared with nothing re-added.
                        case JalvoVan.Std.Web.External.LeadingObject.Section.Toolbar://2
                            commanData.Commands.ClearContexts();
                            break;
                    }
                    break;

                // The frame toolbar: Logout is hidden and the Search and "All" buttons replace all
                // contexts.
                case ScenarioType.FramesetRowSize://7:
                    JalvoVan.Std.Web.External.Toolbar.ICommandsData commandsDat = (JalvoVan.Std.Web.External.Toolbar.ICommandsData)data;
                    // Clear all contexts of the Toolbar.
                    commandsDat.Commands.ClearContexts();

                    // Hide the Logout button.
                    commandsDat.LogoutHyperLink.Visible = false;


                    //---------------Add Hard Coded Menu Items-----------------

                    ISmMenuItems items = null;
                    ISmMenuCommands cmds = null;
                    ISmMenu smmenu = null;

                    //Connect to the SM UI CustomUIServices.
                    smmenu = commandsDat.SmSession.GetService("SmartMenu.SmMenu") as ISmMenu;
                    //create menu item object
                    cmds = smmenu.NewMenuCommands();
                    //create menu IDs object
                    items = smmenu.NewMenuItems();

                    // Add the "Search" menu item.
                    string nameSearch = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.WebEditor", "LBLSEARCH", "Search");
                    // The Search and "All" items are both added with position argument 0.
                    JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(items, cmds, 0, "mnuSearch", nameSearch, "SearchOff.gif");
                    commandsDat.Commands.SetCommandUrl("mnuSearch", Applications.WebEditor.Constants.View.Searches, "Content", true);

                    //Add All "class"s menu button
                    short smMainClassId = ((ISmMetaInfo)SessionUtility.SmSession.MetaInfo).MainClassId;//get document class internal id
                    //get document class name
                    string externalClassNameMDI = ((ISmMetaInfo)SessionUtility.SmSession.MetaInfo).get_SmClass(smMainClassId).ExternalName;
                    //create all documents menu
                    string nameAllClasses = NlsUtility.GetTranslatedFormatMessageToHtml("jalvovan.std.NLS.Controls.WebEditor", "LBLALL", "All {0}", externalClassNameMDI);
                    //create my url 
                    string urlMyProjects = string.Empty;

                    JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(items, cmds, 0, "mnuAllProjects", nameAllClasses, "MainClassOff.gif");
                    // Create url for the changing the mode

                    PageParametersCollection pageParameters = new PageParametersCollection();
                    // MODE=mco is passed to the object view. UpdateView sets the Project Browser
                    // title only for "co".
                    pageParameters["MODE"] = "mco";

                    // The add-on manager builds the navigation URL, which then opens in the
                    // Content frame.
                    urlMyProjects = commandsDat.AddOnManager.GenerateNavigateUrl(Applications.WebEditor.Constants.View.Object, pageParameters);
                    commandsDat.Commands.SetCommandUrl("mnuAllProjects", urlMyProjects, "Content", false);

                    //add hard code buttons
                    commandsDat.Commands.HardCodedMenuItems = items;
                    //add applications navigation buttons
                    Utilities.AddPreviousForwardButtonsToToolbar(commandsDat);
                    // Navigation buttons are added after the hard-coded items.
                    break;
            }
        }

        /// <summary>
        /// Determines whether to show quick search list.
        /// </summary>
        /// <returns></returns>
        public bool NeedToShowQuickSearchesList()
        {
            // The only extended option answered true: the quick searches list is shown.
            return true;
        }

        /// <summary>
        /// Needs to show or hide the project browser buttons.
        /// </summary>
        /// <returns></returns>
        public bool NeedsToDisplayProjectBrowserButtons()
        {
            // The project browser, favorites, profile card and life cycle options are all turned
            // off for this add-on.
            return false;
        }

        /// <summary>
        /// Display or hide the favorite buttons.
        /// </summary>
        /// <returns></returns>
        public bool NeedsToDisplayAddRemoveFromFavoriteButtons()
        {
            return false;
        }

        /// <summary>
        /// Determines whether to display profile card mode buttons.
        /// </summary>
        /// <returns></returns>
        public bool NeedToDisplayProfileCardModeButtons()
        {
            return false;
        }
        /// <summary>
        /// Determines whether to display life cycle gui.
        /// </summary>
        /// <param name="addOnManager">The add on manager.</param>
        /// <returns></returns>
        public bool NeedToDisplayLifeCycleGui(IAddOnManager addOnManager)
        {
            return false;
        }

        /// <summary>
        /// Gets the size of the frameset row.
        /// </summary>
        /// <param name="pageInput">The page input.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="viewFolderName">Name of the view folder.</param>
        /// <returns></returns>
        public string GetFramesetRowSize(PageInput pageInput, string mode, string viewFolderName)
        {
            // These return null for frameset row sizes and the page title, and AddOnPageGenerator
            // does nothing, so the host's handling of a null or no-op result applies.
            return null;
        }

        /// <summary>
        /// Gets the page title.
        /// </summary>
        /// <param name="addOnManager">The add on manager.</param>
        /// <returns></returns>
        public string GetPageTitle(IAddOnManager addOnManager)
        {
            return null;
        }

        /// <summary>
        /// Adds to page generator.
        /// </summary>
        /// <param name="smObject">The sm object.</param>
        /// <param name="addOnManager">The add on manager.</param>
        /// <param name="page">The page.</param>
        public void AddOnPageGenerator(ISmObject smObject, IAddOnManager addOnManager, Page page)
        {
        }

        /// <summary>
        /// Gets the size of the toolbar frameset row.
        /// </summary>
        /// <param name="addOnManager">The add on manager.</param>
        /// <returns></returns>
        public string GetToolbarFramesetRowSize(IAddOnManager addOnManager)
        {
            return null;
        }
    }

    #endregion Open Add on class
}
