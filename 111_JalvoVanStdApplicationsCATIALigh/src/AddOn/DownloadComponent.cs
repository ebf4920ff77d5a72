/*
 * Adapts the search and search-results views, and the main desktop grid's commands, for
 * downloading a component into the host application. UpdateView gives the view the translated
 * "Download Component" title and caption and registers it with the context manager. It then adds
 * to the class-behavior filter the behavior names related to a parent mechanism, read from the
 * host view parameter. UpdateCommands turns the current request into a back url and, for a single
 * grid object created by the current user, points the IXF download command at the download page.
 * Both methods read HttpContext.Current, so they only work while a request is being served.
 */
using System;
using System.Collections.Generic;
using System.Web;
using JalvoVan.Std.Applications.CATIALightIntegration.Constants;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Web;
using JalvoVan.Std.Web.External;
using Search = JalvoVan.Std.Web.External.Search;
using SearchResults = JalvoVan.Std.Web.External.SearchResults;
using MainDesktopObjects = JalvoVan.Std.Web.External.MainDesktopObjects;

namespace JalvoVan.Std.Applications.CATIALightIntegration.AddOn
{
    /// <summary>
    /// The external add-on of the 'Download Component' scenario.
    /// </summary>
    public class DownloadComponent :
    /*
     In the UpdateView method, we overwrite the View behaviour for our needs   
    */
    IAddOn 
    {
        #region Public Methods
        
        /// <summary>
        /// Splits on each character of the ";" separator and returns the second field; for example
        /// "X;CATIA;Y" gives "CATIA" while "X" gives an empty string. A null parameter throws at
        /// Split.
        /// </summary>
        private string GetParentMechanismNameFromUrlParameter( string hostApplicationViewParameter )
        {
            string[] ClientParams = hostApplicationViewParameter.Split(HostApplicationParameters.Separator.ToCharArray());
            if (ClientParams.Length > 1)
                return ClientParams[1];
            else
                return string.Empty;
        }

        /// <summary>
        /// Returns null for any scenario type other than Search or SearchResults, and when the
        /// mechanism name is empty. Callers check for null before adding to the filter.
        /// </summary>
        private string[] GetDownloadComponentFilter( object data, LinkQueryDirectionEnum direction, ScenarioType type )
        {
            string clientParameter = string.Empty;
            string[] filter = null;
            switch (type)
            {
                case ScenarioType.Search:
                    {
                        Search.IViewData viewData;
                        // The cast must match the scenario type passed in, or an
                        // InvalidCastException is thrown.
                        viewData = ((Search.IViewData)data);
                        clientParameter = GetParentMechanismNameFromUrlParameter(viewData.HostApplicationViewParameter);
                        if (clientParameter != string.Empty)
                        {
                            // The "as" cast yields null when the returned object is not a string
                            // array, so the view filter is then left unchanged.
                            filter = JalvoVan.Std.Foundation.Data.Utilities.GetRelatedBehaviorNames(clientParameter, direction, viewData.SmSession) as string[];
                        }
                        break;
                    }
                case ScenarioType.SearchResults:
                    {
                        SearchResults.IViewData viewData;
                        viewData = ((SearchResults.IViewData)data);
                        clientParameter = GetParentMechanismNameFromUrlParameter(viewData.HostApplicationViewParameter);
                        if (clientParameter != string.Empty)
                        {
                            filter = JalvoVan.Std.Foundation.Data.Utilities.GetRelatedBehaviorNames(clientParameter, direction, viewData.SmSession) as string[];
                        }
                        break;
                    }
            }
            return filter;
        }

        /// <summary>
        /// The two branches do the same work through different view-data interfaces; other scenario
        /// types are left untouched. AddRange appends to any behavior names already in the filter
        /// rather than replacing them.
        /// </summary>
        public void UpdateView(ScenarioType type, object data)
        {
            /* 
                here we update View, accourding to Scenario type and body
            */
            switch (type)
            {
                case ScenarioType.Search:
                    {
                        Search.IViewData viewData;
                        string[] filter;
                        viewData = ((Search.IViewData)data);
                        viewData.View.Title = Utilities.GetTranslatedMessageToHtml(Constants.Nls.CommonKey.DownloadComponent, Constants.Nls.CommonValue.DownloadComponent);
                        viewData.View.ContextCaption = Utilities.GetTranslatedMessageToHtml(Constants.Nls.CommonKey.DownloadComponent, Constants.Nls.CommonValue.DownloadComponent);
                        viewData.View.AddToContextManager = true;
                        // lqdChildren asks for behaviors linked as children of the parent
                        // mechanism.
                        filter = GetDownloadComponentFilter(viewData, LinkQueryDirectionEnum.lqdChildren, ScenarioType.Search);
                        if(filter != null)
                           viewData.Filter.ClassBehaviorNames.AddRange(filter);
                        break;
                    }
                case ScenarioType.SearchResults:
                    {
                        SearchResults.IViewData viewData;
                        string[] filter;
                        viewData = ((SearchResults.IViewData)data);
                        viewData.View.Title = Utilities.GetTranslatedMessageToHtml(Constants.Nls.CommonKey.DownloadComponent, Constants.Nls.CommonValue.DownloadComponent);
                        viewData.View.ContextCaption = Utilities.GetTranslatedMessageToHtml(Constants.Nls.CommonKey.DownloadComponent, Constants.Nls.CommonValue.DownloadComponent);
                        viewData.View.AddToContextManager = true;
                        filter = GetDownloadComponentFilter(viewData, LinkQueryDirectionEnum.lqdChildren, ScenarioType.SearchResults);
                        if (filter != null) 
                            viewData.Filter.ClassBehaviorNames.AddRange(filter);
                        break;
                    }
            }
        }

        /// <summary>
        /// Everything before the switch runs for every scenario type, including those that end up
        /// setting no command.
        /// </summary>
        public void UpdateCommands(ScenarioType type, object data)
        {
            /* 
                here we update the Menu-Commands accourding to the commands on the documents.
            */

            // The object picked in the search view (its CID and OID parameters).
            string clientCid = HttpContext.Current.Request.QueryString["CID"];
            string clientOid = HttpContext.Current.Request.QueryString["OID"];
            ObjectIdentifier oid = null;
            // Forwards the five ap.* request values unencoded; a missing value becomes an empty
            // string, giving for example "ap.CS=".
            string parameters = "ap.HAN" + "=" + HttpContext.Current.Request["ap.HAN"] + "&" +
                                    "ap.HAVP" + "=" + HttpContext.Current.Request["ap.HAVP"] + "&" +
                                    "ap.AMS" + "=" + HttpContext.Current.Request["ap.AMS"] + "&" +
                                    "ap.CS" + "=" + HttpContext.Current.Request["ap.CS"] + "&" +
                                    "ap.STB" + "=" + HttpContext.Current.Request["ap.STB"];
            // The PageOutput describes this same page, so its generated url serves as the back url
            // after the download.
            PageOutput pageOut = new PageOutput();
            pageOut.Parameters.Clear();
            // The page url without its file name is the target.
            pageOut.NavigateUrl = JalvoVan.Std.Applications.WebEditor.Utilities.RemoveFileNameFromURL(HttpContext.Current.Request.Url);
            // Only the plain CID and OID names are carried on the back url, not the CL_-prefixed
            // ones.
            pageOut.Parameters.Remove(ParameterValue.CatiaLightParameterPrefix + "CID");
            pageOut.Parameters.Remove(ParameterValue.CatiaLightParameterPrefix + "OID");
            pageOut.Parameters.Add("CID", clientCid);
            pageOut.Parameters.Add("OID", clientOid);
            // The back url is appended to the download url as a parameter value, url-encoded whole.
            string backUrl = HttpContext.Current.Server.UrlEncode(pageOut.GenerateNavigateUrl());

            // Only the MainDesktopObjects grid section sets a command url; the SearchResults
            // sections leave commands unchanged.
            switch (type)
            {
                case ScenarioType.MainDesktopObjects:
                    {
                        MainDesktopObjects.ICommandsData commandsData;

                        commandsData = ((MainDesktopObjects.ICommandsData)data);

                        switch (commandsData.Section)
                        {
                            case MainDesktopObjects.Section.GridView:
                                {
                                    string navigateUrl = string.Empty;
                                    // The command applies to the one object selected in the grid.
                                    if (commandsData.SelectedObjects != null && commandsData.SelectedObjects.Count == 1)
                                        oid = commandsData.SelectedObjects[0];

                                    // handle with downloading
                                    if (oid != null)
                                    {
                                        ISmObject obj = null;
                                        // CreatedByTheSameUser returns false for a null object, so
                                        // no command is set when nothing comes back.
                                        obj = Std.Web.ObjectCache.GetObject(commandsData.SmSession, oid.ClassId, oid.ObjectId);
                                        // The owner is compared through the USER_OBJECT_ID
                                        // attribute, which is added and refreshed on the object
                                        // when not already loaded.
                                        if (Utilities.CreatedByTheSameUser(obj, ((ISmUserMetaInfo)commandsData.SmSession.UserMetaInfo).UserId))
                                        {

                                            // Adds the client destination path (CL_CDP) from the
                                            // current request to the forwarded parameters.
                                            parameters = parameters  + "&" + ParameterValue.CatiaLightParameterPrefix + "CDP" + "=" + HttpContext.Current.Request[ParameterValue.CatiaLightParameterPrefix + "CDP"];
                                            // The format fills {0} with the pages extension,
                                            // giving for example
                                            // "...DownloadComponent/DownloadComponent.aspx?ap.HAN=..&..&CL_CDP=..&CL_CID=5&CL_OID=12&CL_BU=<encoded
                                            // back url>".
                                            navigateUrl = string.Format(Constants.Url.DownloadComponent, JalvoVan.Std.Web.ApplicationUtility.GetPagesExtension());
                                            navigateUrl = navigateUrl + "?" + parameters;
                                            navigateUrl = navigateUrl + "&" + ParameterValue.CatiaLightParameterPrefix + "CID" + "=" + oid.ClassId;
                                            navigateUrl = navigateUrl + "&" + ParameterValue.CatiaLightParameterPrefix + "OID" + "=" + oid.ObjectId;
                                            // The back url was url-encoded whole, so its own "&"
                                            // and "=" stay inside the CL_BU value.
                                            navigateUrl = navigateUrl + "&" + Constants.Parameter.BackUrl + "=" + backUrl;
                                            // The Open context is added before the command url is
                                            // set; "_self" opens the download page in the current
                                            // frame.
                                            commandsData.Commands.AddContext(MenuContext.Open);
                                             commandsData.Commands.SetCommandUrl(MenuCommand.DownloadIXFPackage,
                                                                        navigateUrl, "_self", true);
                                        }                             
                                    }
                                    break;
                                }
                        }
                        break;
                    }
                case ScenarioType.SearchResults:
                    {
                        SearchResults.ICommandsData commandsData;

                        commandsData = ((SearchResults.ICommandsData)data);

                        switch (commandsData.Section)
                        {
                            /*
                             The Search result have two area that we should handle...
                            */
                            case SearchResults.Section.GridView:
                                {
                                    break;
                                }
                            // Both sections break without changes, so search-result commands stay
                            // as the host supplied them.
                            case SearchResults.Section.Full:
                                {
                                    break;
                                }


                        }
                        break;
                    }                   
            }
        }
        #endregion // Public Methods
    }
}
