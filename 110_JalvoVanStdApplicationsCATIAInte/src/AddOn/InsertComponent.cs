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
    #region Insert Component Add on class

    /// <summary>
    /// Implements the add-on for the insert component.
    /// </summary>
    public class InsertComponent : IAddOn
    {

        /// <summary>
        /// Updates the view.
        /// </summary>
        /// <param name="type">Identifies the scenario type.</param>
        /// <param name="data">Data object.</param>
        public void UpdateView(ScenarioType type, object data)
        {
            // Title per scenario. For MainDesktop the title changes only when the request's MODE
            // parameter is "co".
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
                    // This reads the query string of the current HTTP request, so it needs a live
                    // HttpContext. The comparison is case-sensitive, and a missing parameter gives
                    // null, which leaves the default title.
                    string modeStartPage = System.Web.HttpContext.Current.Request.QueryString["MODE"];
                    if (modeStartPage == "co")
                    {
                        //add the relevant title
                        viewDat.View.Title = NlsUtility.GetTranslatedMessageToHtml("LBLPROJECTBROWSER", "Project Browser");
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
            switch (type)
            {
                case ScenarioType.SearchResults://1:
                    JalvoVan.Std.Web.External.SearchResults.ICommandsData commandsData = (JalvoVan.Std.Web.External.SearchResults.ICommandsData)data;
                    switch (commandsData.Section)
                    {
                        // ClearContexts runs first so that only the OK and Cancel buttons added
                        // below remain in the grid toolbar.
                        case JalvoVan.Std.Web.External.SearchResults.Section.Grid://0:
                            // Clear all contexts.
                            commandsData.Commands.ClearContexts();

                            //---------------Add Hard Coded Menu Items-----------------

                            ISmMenuItems itemsToolbar = null;
                            // The result of the "as" cast is not checked; if the session has no
                            // SmartMenu service, the next call throws a NullReferenceException.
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
                            string nameok = NlsUtility.GetTranslatedMessage("jalvovan.std.NLS.Controls.WebEditor", "BTNEXECUTEQUERY.NAMOK", "Ok");
                            //add and ok button
                            JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(itemsToolbar, cmdsToolbar, 0, "std.OK", nameok, string.Empty);
                            //set callback for ok
                            commandsData.Commands.SetCommandUrl("std.OK", Utilities.RetrieveOpenFileFuctionName(), string.Empty, false);

                            //------------------------------------------------------------

                            //------------------------cancel button--------------------------------
                            //get translated name to cancel
                            string name = NlsUtility.GetTranslatedMessage("jalvovan.std.NLS.Controls.WebEditor", "NAMACCANCEL", "Cancel");
                            //add to toolbar a cancel button
                            JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(itemsToolbar, cmdsToolbar, 1, "std.WEDCancel", name, string.Empty);
                            //set callback to cancel
                            commandsData.Commands.SetCallback("std.WEDCancel", "onCancel", true, null);

                            //add hard code buttons
                            commandsData.Commands.HardCodedMenuItems = itemsToolbar;

                            //-----------------------------------------------------

                            break;
                    }
                    // Other SearchResults sections fall through untouched.
                    break;
                //  When in the Search page.
                case ScenarioType.Search:
                    // Every Search section is listed but none is handled, so the Search page keeps
                    // its default commands.
                    JalvoVan.Std.Web.External.Search.ICommandsData commandData = (JalvoVan.Std.Web.External.Search.ICommandsData)data;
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
                    // Navigation is left unchanged, Menu is replaced by a single Cancel button,
                    // and TopToolbar is emptied.
                    JalvoVan.Std.Web.External.MainDesktopObjects.ICommandsData commandDat = (JalvoVan.Std.Web.External.MainDesktopObjects.ICommandsData)data;
                    switch (commandDat.Section)
                    {
                        case JalvoVan.Std.Web.External.MainDesktopObjects.Section.Navigation://1
                            break;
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

                            //------------------------cancel button--------------------------------
                            //get translated name to cancel
                            string nameMenu = NlsUtility.GetTranslatedMessage("jalvovan.std.NLS.Controls.WebEditor", "NAMACCANCEL", "Cancel");
                            //add to toolbar a cancel button
                            JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(itemsMenu, cmdsMenu, 1, "std.WEDCancel", nameMenu, string.Empty);
                            //set callback to cancel
                            commandDat.Commands.SetCallback("std.WEDCancel", "onCancel", true, null);

                            //add hard code buttons
                            commandDat.Commands.HardCodedMenuItems = itemsMenu;

                            //-----------------------------------------------------
                            break;
                        // Clearing the contexts with nothing added afterwards leaves the top
                        // toolbar without commands.
                        case JalvoVan.Std.Web.External.MainDesktopObjects.Section.TopToolbar://2
                            // Clear all contexts.
                            commandDat.Commands.ClearContexts();
                            break;
                    }
                    break;
                //if the scenario is of leading objects
                case ScenarioType.LeadingObjectsList://8:
                    // The leading-objects list gets the same OK/Cancel menu as the search results
                    // grid; its toolbar is emptied and its grid is left unchanged.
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
                            string nameOkLeading = NlsUtility.GetTranslatedMessage("jalvovan.std.NLS.Controls.WebEditor", "BTNEXECUTEQUERY.NAMOK", "Ok");
                            //add and ok button
                            JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(itemsLeading, cmdsLeading, 0, "std.OK", nameOkLeading, string.Empty);
                            //set callback for ok
                            commanData.Commands.SetCommandUrl("std.OK", Utilities.RetrieveOpenFileFuctionName(), string.Empty, false);

                            //------------------------------------------------------------

                            //------------------------cancel button--------------------------------
                            //get translated name to cancel
                            string nameLeading = NlsUtility.GetTranslatedMessage("jalvovan.std.NLS.Controls.WebEditor", "NAMACCANCEL", "Cancel");
                            //add to toolbar a cancel button
                            JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(itemsLeading, cmdsLeading, 1, "std.WEDCancel", nameLeading, string.Empty);
                            //set callback to cancel
                            commanData.Commands.SetCallback("std.WEDCancel", "onCancel", true, null);

                            //add hard code buttons
                            commanData.Commands.HardCodedMenuItems = itemsLeading;

                            //-----------------------------------------------------

                            break;
                        // The toolbar section is cleared and nothing is added back.
                        case JalvoVan.Std.Web.External.LeadingObject.Section.Toolbar://2
                            commanData.Commands.ClearContexts();
                            break;
                    }
                    break;

                // This is the frame toolbar: its contexts are replaced by Search and "All"
                // buttons, and Logout is hidden.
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
                    // Both hard-coded items here are added with the same position argument, 0.
                    JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(items, cmds, 0, "mnuSearch", nameSearch, "SearchOff.gif");
                    // Search opens the searches view in the "Content" frame.
                    commandsDat.Commands.SetCommandUrl("mnuSearch", Applications.WebEditor.Constants.View.Searches, "Content", true);

                    //Add All "class"s menu button
                    short smMainClassId = ((ISmMetaInfo)SessionUtility.SmSession.MetaInfo).MainClassId;//get document class internal id
                    //get document class name
                    string externalClassNameMDI = ((ISmMetaInfo)SessionUtility.SmSession.MetaInfo).get_SmClass(smMainClassId).ExternalName;
                    //create all documents menu
                    string nameAllClasses = NlsUtility.GetTranslatedFormatMessageToHtml("jalvovan.std.NLS.Controls.WebEditor", "LBLALL", "All {0}", externalClassNameMDI);
                    //create my url 
                    string urlMyProjects = string.Empty;

                    // The "All" button navigates to the object view with MODE=mco in the Content
                    // frame.
                    JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(items, cmds, 0, "mnuAllProjects", nameAllClasses, "MainClassOff.gif");
                    // Create url for the changing the mode

                    PageParametersCollection pageParameters = new PageParametersCollection();
                    // The value "mco" differs from the "co" that UpdateView checks, so this
                    // navigation does not set the Project Browser title.
                    pageParameters["MODE"] = "mco";

                    // The URL is built by the add-on manager from the view constant and the
                    // parameters, not assembled by hand.
                    urlMyProjects = commandsDat.AddOnManager.GenerateNavigateUrl(Applications.WebEditor.Constants.View.Object, pageParameters);
                    commandsDat.Commands.SetCommandUrl("mnuAllProjects", urlMyProjects, "Content", false);

                    //add hard code buttons
                    commandsDat.Commands.HardCodedMenuItems = items;
                    //add applications navigation buttons
                    Utilities.AddPreviousForwardButtonsToToolbar(commandsDat);
                    // The previous and forward buttons are added after HardCodedMenuItems has been
                    // assigned.
                    break;
            }
        }
    }

    #endregion Insert Component Add on class
}
