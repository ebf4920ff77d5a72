using System.Collections.Generic;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartMenu; 
using JalvoVan.Std.Web;
using JalvoVan.Std.Web.External;
using JalvoVan.Std.Web.External.MainDesktopObjects;
using JalvoVan.Std.Web.External.LeadingObject;
using JalvoVan.Std.Web.External.Search;
using JalvoVan.Std.Web.External.SearchResults;
using JalvoVan.Std.Web.External.Toolbar;
using JalvoVan.Std.Applications.CATIAIntegration;

namespace JalvoVan.Std.Applications.CATIAIntegration.AddOn
{
    #region Find Component class

    /// <summary>
    /// Implements the add-on for the find component.
    /// </summary>
    public class FindComponent : IAddOn
    {
        #region Private Fields

        /// <summary>
        /// Both arrays are kept as passed, with no copy and no null check; UpdateView adds their
        /// contents to the search filter on every Search scenario call.
        /// </summary>
        private string[] catiaClassBehaviors;
        private string[] classNames;

        #endregion Private Fields

        #region Public Methods

        /// <summary>
        /// The parameter order is behaviors first and class names second, the reverse of the
        /// assignment order below, so callers must pass them in that order.
        /// </summary>
        public FindComponent(string[] catiaClassBehaviors, string[] classNames)
        {
            this.classNames = classNames;
            this.catiaClassBehaviors = catiaClassBehaviors;
        }

        /// <summary>
        /// Updates the view.
        /// </summary>
        /// <param name="type">Identifies the scenario type.</param>
        /// <param name="data">Data object.</param>
        public void UpdateView(ScenarioType type, object data)
        {
            // Only Search and SearchResults are handled; any other scenario type leaves the view
            // unchanged.
            switch (type)
            {
                case ScenarioType.Search://0:
                    // The data object is cast directly, so a caller that passes a different view
                    // data type for this scenario gets an InvalidCastException.
                    JalvoVan.Std.Web.External.Search.IViewData viewData1 = (JalvoVan.Std.Web.External.Search.IViewData)data;
                    // Set the page title.
                    viewData1.View.Title = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLFINDCOMPONENT", "Find Component");
                    //set show only classes to search
                    viewData1.Filter.ClassNames.AddRange(this.ClassNames);
                    // Class names and class behaviors are added to the filter as two separate
                    // lists. AddRange throws if either array is null; an empty array adds nothing
                    // and leaves that filter list as it was.
                    viewData1.Filter.ClassBehaviorNames.AddRange(this.CatiaClassBehaviors);
                    break;
                case ScenarioType.SearchResults://1:
                    JalvoVan.Std.Web.External.SearchResults.IViewData viewData = (JalvoVan.Std.Web.External.SearchResults.IViewData)data;
                    // Set the page title.
                    viewData.View.Title = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLFINDCOMPONENT", "Find Component");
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
            // Only the Grid section of search results gets commands here; the Search case below
            // at most sets a title.
            switch (type)
            {
                case ScenarioType.SearchResults://1:
                    JalvoVan.Std.Web.External.SearchResults.ICommandsData commandsData = (JalvoVan.Std.Web.External.SearchResults.ICommandsData)data;
                    switch (commandsData.Section)
                    {
                        case JalvoVan.Std.Web.External.SearchResults.Section.Grid://0:
                            // Each button is registered as a context and then wired to its action:
                            // Cancel to the "onCancel" client callback, OK to a navigation to the
                            // insert-component view.
                            commandsData.Commands.AddContext("std.CtxCAICancel");
                            commandsData.Commands.SetCallback("std.CAICancel", "onCancel", true, null);

                            commandsData.Commands.AddContext("std.CtxCAIOK");
                            commandsData.Commands.SetCommandUrl("std.CAIOk", Constants.View.InsertComponent, string.Empty, true);
                            break;
                    }
                    break;

                case ScenarioType.Search://0:
                    // The host passes the Search commands data here, which has no view; only a
                    // caller that passes SearchResults view data gets the page title set.
                    JalvoVan.Std.Web.External.SearchResults.IViewData viewData1 = data as JalvoVan.Std.Web.External.SearchResults.IViewData;
                    // Set the page title.
                    if (viewData1 != null)
                        viewData1.View.Title = NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.AddOn.Catia", "LBLINSERTCOMPONENT", "Insert Component");
                    break;
            }
        }

        #endregion Public Methods

        /// <summary>
        /// Private accessors that only return the arrays passed to the constructor.
        /// </summary>
        private string[] CatiaClassBehaviors
        {
            get
            {
                return catiaClassBehaviors;
            }
        }

        private string[] ClassNames
        {
            get
            {
                return classNames;
            }
        }
    }

    #endregion Find Component class
}
