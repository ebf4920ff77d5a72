/*
 * Adjusts the web editor views and toolbars used while saving from CATIA. UpdateView retitles the
 * object view as Project Browser when the request carries MODE=co. UpdateCommands leaves search,
 * search results and pre-search sections unchanged, clears the object view toolbar, and rebuilds
 * the Save scenario's top toolbar. That toolbar gets an All <main class> link, previous and
 * forward buttons, and a current-project link built from the leading object loaded from the
 * session. The constructor stores the class behavior and class name arrays that are passed in,
 * exposed only through private properties.
 */
using System;

using JalvoVan.Std.Applications.WebEditor;
using JalvoVan.Std.Applications.WebEditor.Data;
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
using Add = JalvoVan.Std.Web.External.Add;
using Search = JalvoVan.Std.Web.External.Search;
using SearchResults = JalvoVan.Std.Web.External.SearchResults;
using Toolbar = JalvoVan.Std.Web.External.Toolbar;

namespace JalvoVan.Std.Applications.CATIAIntegration.AddOn
{
    /// <summary>
    /// Represents the customization layer for save in CATIA.
    /// </summary>
    public class Save : IAddOn
    {
        private string[] catiaClassBehaviors;
        private string[] classNames;
        /// <summary>
        /// Initializes a new instance of the <see cref="Save"/> class.
        /// </summary>
        public Save( string[] catiaClassBehaviors, string[] classNames )
            : base()
        {
            // Both arrays are kept as the references passed in; the constructor does no null check
            // and no copy.
            this.classNames = classNames;
            this.catiaClassBehaviors = catiaClassBehaviors;
        }

        #region properties
        private string[] CatiaClassBehaviors
        {
            get
            {
                return this.catiaClassBehaviors;
            }
        }
        private string[] ClassNames
        {
            get
            {
                return this.classNames;
            }
        }
        #endregion

        #region IAddOn Members

        #region Update View

        /// <summary>
        /// Updates the frame title.
        /// </summary>
        /// <param name="type">The type of the request.</param>
        /// <param name="data">The data.</param>
        public void UpdateView(ScenarioType type, Object data)
        {
            switch (type)
            {
                case ScenarioType.CatiaObject:
                    {
                        IViewData dataWithFrameView = data as IViewData;

                        // MODE comes from the current request's query string, so
                        // HttpContext.Current must be set. A null MODE, or any value other than
                        // co, leaves the title unchanged.
                        string navigateUrlMode = System.Web.HttpContext.Current.Request.QueryString["MODE"];

                        switch (navigateUrlMode)
                        {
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
            switch (type)
            {
                // Search results, pre-search and search sections are matched but left untouched,
                // so the save flow keeps their standard commands.
                case ScenarioType.CatiaSearchResults:
                    {
                        SearchResults.ICommandsData commandsData = data as SearchResults.ICommandsData;

                        switch (commandsData.Section)
                        {
                            case SearchResults.Section.Toolbar:
                            case SearchResults.Section.Content:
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
                                    // Only the object view's toolbar section is cleared; any other
                                    // section falls out of the switch unchanged.
                                    commandsData.Commands.ClearContexts();
                                }
                                break;
                        }
                    }
                    break;

                case ScenarioType.PreSearch:
                    {
                        Add.ICommandsData commandsData = data as Add.ICommandsData;

                        switch (commandsData.Section)
                        {
                            case Add.Section.Toolbar:
                            case Add.Section.Content:
                            case Add.Section.Buttons:
                                {
                                }
                                break;
                        }
                    }
                    break;

                case ScenarioType.Search:
                    {
                        Search.ICommandsData commandsData = data as Search.ICommandsData;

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
                case ScenarioType.Save:
                    {
                        Toolbar.ICommandsData commandsData = data as Toolbar.ICommandsData;

                        // Unlike the replace add-on's Save toolbar, this one adds no Search entry;
                        // the hard-coded menu holds only the All <main class> item.
                        commandsData.Commands.ClearContexts();

                        commandsData.LogoutHyperLink.Visible = false;

                        ISmMenuItems menuItems = null;
                        ISmMenuCommands menuCommands = null;
                        ISmMenu menuObj = null;

                        menuObj = commandsData.SmSession.GetService("SmartMenu.SmMenu") as ISmMenu;

                        menuCommands = menuObj.NewMenuCommands();
                        menuItems = menuObj.NewMenuItems();

                        // The main class name from the session meta info fills {0} in LBLALL; for
                        // a main class named Project, the item reads All Project.
                        short mainClassId = ((ISmMetaInfo)SessionUtility.SmSession.MetaInfo).MainClassId;
                        string mainClassName = ((ISmMetaInfo)SessionUtility.SmSession.MetaInfo).get_SmClass(mainClassId).ExternalName;

                        object[] textParameters = new object[1];
                        textParameters.SetValue(mainClassName, 0);
                        string menuText = NlsUtility.GetTranslatedFormatMessageToHtml("jalvovan.std.NLS.Controls.WebEditor", "LBLALL", "All {0}", textParameters);

                        string menuHyperLink = string.Empty;

                        JalvoVan.Std.Web.Utilities.AddHardCodedMenuItem(menuItems, menuCommands, 0, "mnuAllProjects", menuText, "MainClassOff.gif");

                        PageParametersCollection parameters = new PageParametersCollection();

                        // MODE=mco does not match the co case in UpdateView, so the object view
                        // opened in the Content frame keeps its own title.
                        parameters["MODE"] = "mco";

                        menuHyperLink = commandsData.AddOnManager.GenerateNavigateUrl(WebEditor.Constants.View.Object, parameters);

                        commandsData.Commands.SetCommandUrl("mnuAllProjects", menuHyperLink, "Content", false);

                        commandsData.Commands.HardCodedMenuItems = menuItems;

                        // The previous and forward buttons are added after the menu items have
                        // been assigned.
                        Utilities.AddPreviousForwardButtonsToToolbar(commandsData);

                        // The leading object is loaded from the session only after the menu is
                        // built. Clearing parameters next drops MODE=mco, so it is not carried
                        // into the project link.
                        WebEditor.Data.LeadingObject leadingObject = WebEditor.Data.LeadingObject.Load(SessionUtility.SmSession);

                        // Setting the current project hyperlink

                        parameters.Clear();

                        // Both ids must be positive. With ClassId 12 and ObjectId 345, the link
                        // targets the SaveProjectManager view with CID=12 and OID=345. If either
                        // id is zero or below, NavigateUrl is not set here.
                        if ( leadingObject.Identifier.ClassId > 0 && leadingObject.Identifier.ObjectId > 0 )
                        {
                            parameters["CID"] = leadingObject.Identifier.ClassId.ToString();
                            parameters["OID"] = leadingObject.Identifier.ObjectId.ToString();
                            commandsData.CurrentProjectHyperLink.NavigateUrl = commandsData.AddOnManager.GenerateNavigateUrl(Constants.View.ProjectManager, parameters);
                        }
                    }
                    break;
            }
        }
        #endregion
        #endregion
    }
}
