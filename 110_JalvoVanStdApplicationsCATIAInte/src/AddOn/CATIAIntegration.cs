using System;
using System.Collections.Specialized;
using System.Web.UI;

using JalvoVan.Std.Applications.WebEditor;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Interop.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Web;
using JalvoVan.Std.Web.External;

using Constants = JalvoVan.Std.Applications.CATIAIntegration.Constants;
using Add = JalvoVan.Std.Web.External.Add;
using Search = JalvoVan.Std.Web.External.Search;
using SearchResults = JalvoVan.Std.Web.External.SearchResults;
using MainDesktopObjects = JalvoVan.Std.Web.External.MainDesktopObjects;
using Toolbar = JalvoVan.Std.Web.External.Toolbar;
using LeadingObject = JalvoVan.Std.Web.External.LeadingObject;

namespace JalvoVan.Std.Applications.CATIAIntegration.AddOn
{
	/// <summary>
	/// Provides the Catia integration add-on. The add-on is loaded by the standard WebEditor.
	/// </summary>
	public class CATIAIntegration : IAddOn, IAddOnUrlInternal, IAddOnExtendedInternal
	{
		#region Fields

		/// <summary>
		/// Cached on first use and reused for every later call on this add-on instance. Null means
		/// not yet computed.
		/// </summary>
		private string[] catiaClassBehaviors;
		private string[] classNames;
		/// <summary>
		/// Each handler below is created lazily by its Get method and then kept, so every scenario
		/// and section for a mode talks to the same instance.
		/// </summary>
		private IAddOn insertComponent;
		private IAddOn projectSelector;
		private IAddOn replaceComponent;
		private IAddOn findComponent;
		private IAddOn open;
		private IAddOn replaceWithSelectedRevision;
		private IAddOn save;

		#endregion Fields

		#region Construction

		/// <summary>
		/// Initializes a new instance of the CATIAIntegration class.
		/// </summary>
		public CATIAIntegration()
		{
			// The caches start empty. GetClassNames and GetCatiaClassBehaviors treat null as "not
			// computed yet" and rebuild on the next call.
			catiaClassBehaviors = null;
			classNames = null;
		}

		#endregion Construction

		#region Helpers
		
		/// <summary>
		/// Return true if the currently connected database is a CATIA database otherwise false.
		/// </summary>
		/// <param name="smSession">The handler for the SmSession services.</param>
		private bool DatabaseCompliant(ISmSession smSession)
		{
			// Every view and command entry point returns early when this is false, so the add-on
			// changes nothing on a database that does not manage the mechanism named by
			// Utilities.GetDatabaseMechanismName.
			return smSession.MetaInfo.DatabaseMechanismManaged(Utilities.GetDatabaseMechanismName());
		}

		#endregion Helpers

		#region Interface Implementation - IAddOn
		/// <summary>
		/// Updates the view of the add-on.
		/// This function is called by the WebEditor for each add-on for each scenario,
		/// and usually requires the add-on to update some kind of UI component where it's possible
		/// for the user to view the add-on's name and status.        
		/// </summary>
        /// <param name="type">The scenario type.</param>        
        /// <param name="data">The event arguments.</param>        
		public void UpdateView(ScenarioType type, object data)
		{
			// Scenario types not listed here are ignored by this add-on.
			switch( type )
			{
				case ScenarioType.MainDesktopObjects :
                    // This cast uses "as", so wrong data arrives as null. The other cases use a
                    // direct cast, which throws InvalidCastException on a mismatched type.
                    this.UpdateMainDesktopObjectsView(data as MainDesktopObjects.IViewData);
					break;
				
				case ScenarioType.Add :
                    this.UpdateAddView((Add.IViewData)data);
					break;
				
				case ScenarioType.Search :
                    this.UpdateSearchView((Search.IViewData)data);
					break;
				
				case ScenarioType.SearchResults:
                    this.UpdateSearchResultsView((SearchResults.IViewData)data);
					break;
			}
		}

		/// <summary>
		/// Updates the commands of the add-on.
		/// This function is called by the WebEditor for each add-on for each scenario.
		/// In this function you can specify what commands to add. (for a specific object in the add scenario)
		/// </summary>
        /// <param name="type">The scenario type.</param>        
        /// <param name="data">The event arguments.</param>        
        public void UpdateCommands(ScenarioType type, object data)
        {
            // Toolbar and LeadingObject get commands here but have no view case in UpdateView.
            switch (type)
            {
                case ScenarioType.Add:
                    this.UpdateAddCommands((Add.ICommandsData)data);
                    break;

                case ScenarioType.Search:
                    this.UpdateSearchCommands((Search.ICommandsData)data);
                    break;

                case ScenarioType.SearchResults:
                    this.UpdateSearchResultsCommands((SearchResults.ICommandsData)data);
                    break;
                case ScenarioType.MainDesktopObjects:
                    this.UpdateMainDesktopObjectsCommands((MainDesktopObjects.ICommandsData)data);
                    break;
                case ScenarioType.Toolbar:
                    this.UpdateToolbarCommands((Toolbar.ICommandsData)data);
                    break;
                case ScenarioType.LeadingObject:
                    this.UpdateLeadingObjectCommands((LeadingObject.ICommandsData)data);
                    break;
            }
        }
		#endregion Interface Implementation - IAddOn

		#region Functionality classes
		/// <summary>
		/// Returns an instance of the Replace With Selected Revision class.
		/// </summary>
		/// <returns>The handler for the Replace With Selected Revision.</returns>
		private IAddOn GetReplaceWithSelectedRevision(ISmSession smSession)
		{
			if (replaceWithSelectedRevision == null)
			{
				replaceWithSelectedRevision = new ReplaceWithSelectedRevision();
			}
			return replaceWithSelectedRevision;
		}

		/// <summary>
		/// Returns an instance of the Project Selector class.
		/// </summary>
		/// <returns>The handler for the Project Selector.</returns>
		private IAddOn GetProjectSelector(ISmSession smSession)
		{
			// The class list is taken from the session passed on the first call. Later sessions
			// reuse this instance and its list.
			if (projectSelector == null)
				projectSelector = new ProjectSelector(new string[] { }, GetClassNamesForProjectSelector(smSession));
			return projectSelector;
		}

		/// <summary>
		/// Returns an instance of the Replace Component class.
		/// </summary>
		/// <returns>The handler for the Replace Component.</returns>
		private IAddOn GetReplaceComponent()
		{
			if (replaceComponent == null)
			{
				replaceComponent = new ReplaceComponent();
			}
			return replaceComponent;
		}

		/// <summary>
		/// Returns an instance of the Insert Component class.
		/// </summary>
		/// <returns>The handler for the Insert Component.</returns>
		private IAddOn GetInsertComponent()
		{
			if (insertComponent == null)
			{
				insertComponent = new InsertComponent();
			}
			return insertComponent;
		}

		/// <summary>
		/// Returns an instance of the Open Component class.
		/// </summary>
		/// <returns>The handler for the Open Component.</returns>
		private IAddOn GetOpen()
		{
			if (open == null)
			{
				open = new Open();
			}
			return open;
		}

		/// <summary>
		/// Returns an instance of the Find Component class.
		/// </summary>
		/// <param name="smSession">The current session.</param>
		/// <returns>The handler for the Find Component.</returns>
		private IAddOn GetFindComponent(ISmSession smSession)
		{
			if (findComponent == null)
			{
				// The behaviour and class lists are captured once, when the handler is created,
				// and are not refreshed for later sessions.
				findComponent = new FindComponent(GetCatiaClassBehaviors(smSession), GetClassNames(smSession));
			}
			return findComponent;
		}

		/// <summary>
		/// Returns an instance of the Save As class.
		/// </summary>
		/// <returns>The handler for the Save As.</returns>
		private IAddOn GetSave(ISmSession smSession)
		{
			if (save == null)
			{
				// Save gets the same class list as the project selector, computed through the same
				// helper.
				save = new Save(new string[] { }, GetClassNamesForProjectSelector(smSession));
			}
			return save;
		}
		#endregion Functionality classes

		#region Helpers

		/// <summary>
		/// Returns CATDrawing, CATPart and CATProduct names list.
		/// </summary>
		/// <param name="smSession">The current session.</param>
		/// <returns>CATDrawing, CATPart and CATProduct names list.</returns>
		private string[] GetClassNames(ISmSession smSession)
		{
			// The leaf classes of the main class are read once. If LeafClasses is null the cache
			// stays null, so the lookup is repeated on the next call.
			if (classNames == null)
			{
				ISmClasses leafClasses = smSession.MetaInfo.get_SmClass(smSession.MetaInfo.MainClassId).LeafClasses;
				if (leafClasses != null)
				{
					int LeafClassesCount = leafClasses.Count;
					classNames = new string[LeafClassesCount];
					for (int i = 0; i < LeafClassesCount; i++)
					{
						// Array order follows the order of the leaf class collection.
						classNames[i] = leafClasses[i].Name;
					}
				}
			}
			return classNames;
		}

		/// <summary>
		/// Returns a list of the names of the relevant CATIA Class Mechanisms.
		/// </summary>
		private string[] GetCatiaClassBehaviors(ISmSession smSession)
		{
			if (catiaClassBehaviors == null)
			{
				// Returns null without caching, so compliance is checked again on the next call
				// rather than storing an empty result.
				if (!DatabaseCompliant(smSession))
					return null;

				var classBehaviorNames = new StringCollection();
				// A class mechanism belongs to this database when its raw DB_MECHANISM_ID equals
				// this mechanism's Id. For example, with Id 7 and mechanisms whose ids are 7, 3
				// and 7, two names are kept.
				int CATIADatabaseId = smSession.MetaInfo.get_DatabaseMechanismByName(Utilities.GetDatabaseMechanismName()).Id;
				ISmClassMechanisms allBehaviours = smSession.MetaInfo.AllClassMechanisms;
				for (int i = 0; i < allBehaviours.Count; i++)
				{
					ISmClassMechanism behaviour = allBehaviours[i];
					// Reads the raw data row, because the mechanism id is not exposed on
					// ISmClassMechanism itself.
					int behaviourDbId = ((ISmRawClassMechanism)behaviour).Data.get_ValueAsInteger("DB_MECHANISM_ID");
					if (CATIADatabaseId == behaviourDbId)
						classBehaviorNames.Add(behaviour.Name);
				}
				// Copied into a fixed array so the cached result cannot grow through the
				// StringCollection.
				catiaClassBehaviors = new string[classBehaviorNames.Count];
				classBehaviorNames.CopyTo(catiaClassBehaviors, 0);
			}
			return catiaClassBehaviors;
		}

		/// <summary>
		/// Returns a list of the names of the classes that can be supported by the Project Selector.
		/// </summary>
		private string[] GetClassNamesForProjectSelector(ISmSession smSession)
		{
			//Get a list of the classes that support CATIA
			var classNamesForProjectSelector = new StringCollection();
			// The result is the leaf class names followed by every class supported by each
			// database behaviour. StringCollection keeps duplicates: leaf classes A and B, plus a
			// behaviour supporting B and C, give A, B, B, C.
			classNamesForProjectSelector.AddRange(GetClassNames(smSession));

			string[] catiaClassBehaviorNames = GetCatiaClassBehaviors(smSession);
			foreach (string behaviorName in catiaClassBehaviorNames)
			{
				// A behaviour name that no longer resolves is skipped instead of failing the whole
				// list.
				ISmClassMechanism behavior = smSession.MetaInfo.get_ClassMechanismByName(behaviorName);
				if (behavior != null)
				{
					ISmClasses behaviorClasses = behavior.SupportedClasses;
					for (int j = 0; j < behaviorClasses.Count; j++)
					{
						classNamesForProjectSelector.Add(behaviorClasses[j].Name);
					}
				}
			}
			// Unlike the two helpers above, this list is rebuilt on every call and is not cached.
			string[] classNamesList = new string[classNamesForProjectSelector.Count];
			classNamesForProjectSelector.CopyTo(classNamesList, 0);
			return classNamesList;
		}
        
        #endregion Helpers

        #region Views
        
        /// <summary>
        /// Updates main desktop objects view for each add-on for each scenario.
        /// In this function you can add to the user interface (UI)
        /// any UI for the add-on example panel,UI elements and more,
        /// assuming the given scenario is the ScenarioType.MainDesktopObjects scenario.
        /// </summary>
        /// <param name="args">The view input event args.</param>
        private void UpdateMainDesktopObjectsView(MainDesktopObjects.IViewData args)
		{
			if (!DatabaseCompliant(args.SmSession))
				return;
			// The mode comes from the host application's view URL parameter. Unknown modes leave
			// the desktop view untouched.
			string mode = Utilities.GetViewModeFromUrlParameter(args.HostApplicationViewParameter);
			switch (mode)
			{
				case Constants.ParameterValue.ProjectSelector:
					GetProjectSelector(args.SmSession).UpdateView(ScenarioType.MainDesktopObjects, args);
					break;
				case Constants.ParameterValue.ReplaceWithSelectedRevision:
					GetReplaceWithSelectedRevision(args.SmSession).UpdateView(ScenarioType.MainDesktopObjects, args);
					break;
				case Constants.ParameterValue.Open:
				// Read-only open shares the Open handler. The handler receives the same args and
				// cannot tell the two modes apart from the scenario type alone.
				case Constants.ParameterValue.OpenReadOnly:
					GetOpen().UpdateView(ScenarioType.MainDesktopObjects, args);
					break;
				case Constants.ParameterValue.InsertComponent:
					GetInsertComponent().UpdateView(ScenarioType.MainDesktopObjects, args);
					break;
				case Constants.ParameterValue.ReplaceComponent:
					GetReplaceComponent().UpdateView(ScenarioType.MainDesktopObjects, args);
					break;
				case Constants.ParameterValue.Save:
					GetSave(args.SmSession).UpdateView(ScenarioType.MainDesktopObjects, args);
					break;
				default:
				    return;
			}
		}

		/// <summary>
		/// Updates add view for each add-on for each scenario.
		/// In this function you can add to the user interface (UI)
		/// any UI for the add-on example panel,UI elements and more,
		/// assuming the given scenario is the ScenarioType.Add scenario.
		/// </summary>
		/// <param name="args">The view input event args.</param>
		private void UpdateAddView(Add.IViewData args)
		{
			if (!DatabaseCompliant(args.SmSession))
				return;
			// Only the Document section is changed. Other sections of the Add scenario pass
			// through untouched.
			switch (args.Section)
			{
                //Shows add button for CATPart CATProduct and CATDrawing in Document section
			    case Add.Section.Document:
			        string mode = Utilities.GetViewModeFromUrlParameter(args.HostApplicationViewParameter);
			        switch (mode)
			        {
			            case Constants.ParameterValue.Save:
			                {
			                    // Include switches the filter on, so only the listed class names
			                    // and behaviours are offered for adding during Save As.
			                    args.Filter.Include = true;
			                    args.Filter.ClassNames.AddRange(GetClassNames(args.SmSession));
			                    args.Filter.ClassBehaviorNames.AddRange(GetCatiaClassBehaviors(args.SmSession));
			                    break;
			                }

			            case Constants.ParameterValue.ProjectSelector:
			                {
			                    // In project selector mode the Add view is handed over entirely to
			                    // the project selector.
			                    GetProjectSelector(args.SmSession).UpdateView(ScenarioType.Add, args);
			                    break;
			                }

			            default:
			                break;
			        }
			        break;
			}
		}

		/// <summary>
		/// Updates search view for each add-on for each scenario.
		/// In this function you can add to the user interface (UI)
		/// any UI for the add-on example panel,UI elements and more,
		/// assuming the given scenario is the ScenarioType.Search scenario.
		/// </summary>
		/// <param name="args">The view input event args.</param>
		private void UpdateSearchView(Search.IViewData args)
			{
			// The mode is read before the compliance check. Nothing is changed until the check
			// passes.
			string mode = Utilities.GetViewModeFromUrlParameter(args.HostApplicationViewParameter);
			if (!DatabaseCompliant(args.SmSession))
				return;
			switch (mode)
			{
				case Constants.ParameterValue.ReplaceComponent:
					GetReplaceComponent().UpdateView(ScenarioType.Search, args);
					break;
				
				case Constants.ParameterValue.ReplaceWithSelectedRevision:
					GetReplaceWithSelectedRevision(args.SmSession).UpdateView(ScenarioType.Search, args);
					break;
				
				case Constants.ParameterValue.InsertComponent:
					GetInsertComponent().UpdateView(ScenarioType.Search, args);
					break;
				
				case Constants.ParameterValue.Open:
				case Constants.ParameterValue.OpenReadOnly:
					GetOpen().UpdateView(ScenarioType.Search, args);
					break;
				
				case Constants.ParameterValue.Save:
					// The Search view is titled "Save" here, while GetPageTitle gives "Save As"
					// for the same mode. The two strings come from different resource keys.
					args.View.Title = NlsUtility.GetTranslatedMessageToHtml(Constants.Nls.Namespaces.CATIANamespace, Constants.Nls.CommonKey.Save, "Save");
					// These filters are appended to the args on each call, so Save As search lists
					// only the leaf classes and database behaviours.
					args.Filter.ClassNames.AddRange(GetClassNames(args.SmSession));
					args.Filter.ClassBehaviorNames.AddRange(GetCatiaClassBehaviors(args.SmSession));
					break;
				
				case Constants.ParameterValue.FindComponent:
					// FindComponent has a search view and a results view but no command handling
					// in this class, apart from the generic Cancel fallbacks.
					GetFindComponent(args.SmSession).UpdateView(ScenarioType.Search, args);
					break;
				
				case Constants.ParameterValue.ProjectSelector:
					GetProjectSelector(args.SmSession).UpdateView(ScenarioType.Search, args);
					break;
			}
		}

		/// <summary>
		/// Updates Search results view for each add-on for each scenario.
		/// In this function you can add to the user interface (UI)
		/// any UI for the add-on example panel,UI elements and more,
		/// assuming the given scenario is the ScenarioType.SearchResults scenario.
		/// </summary>
		/// <param name="args">The view input event args.</param>
		private void UpdateSearchResultsView(SearchResults.IViewData args)
		{
			string mode = Utilities.GetViewModeFromUrlParameter(args.HostApplicationViewParameter);
			if (!DatabaseCompliant(args.SmSession))
				return;
			// Only the Objects section is changed. Preview and other sections are left to the
			// editor here; commands for Preview are handled in UpdateSearchResultsCommands.
			switch (args.Section)
			{
				case SearchResults.Section.Objects:
					switch (mode)
					{
						case Constants.ParameterValue.Save:
							// Save As sets only the title. The results list itself is not filtered
							// in this view.
							args.View.Title = NlsUtility.GetTranslatedMessageToHtml(Constants.Nls.Namespaces.CATIANamespace, Constants.Nls.CommonKey.Save, "Save");
							break;
						case Constants.ParameterValue.InsertComponent:
							GetInsertComponent().UpdateView(ScenarioType.SearchResults, args);
							break;
						case Constants.ParameterValue.FindComponent:
							GetFindComponent(args.SmSession).UpdateView(ScenarioType.SearchResults, args);
							break;
						case Constants.ParameterValue.ReplaceComponent:
							GetReplaceComponent().UpdateView(ScenarioType.SearchResults, args);
							break;
						case Constants.ParameterValue.ReplaceWithSelectedRevision:
							GetReplaceWithSelectedRevision(args.SmSession).UpdateView(ScenarioType.SearchResults, args);
							break;
						case Constants.ParameterValue.ProjectSelector:
							GetProjectSelector(args.SmSession).UpdateView(ScenarioType.SearchResults, args);
							break;
						case Constants.ParameterValue.Open:
						case Constants.ParameterValue.OpenReadOnly:
							GetOpen().UpdateView(ScenarioType.SearchResults, args);
							break;
						default:
							break;
					}
					break;
				default:
					break;
			}
		}
		#endregion Views

		#region Commands
		
		/// <summary>
		/// Updates the commands of the add-on. 
		/// In this function we specify what commands to add. ( Call back functions )
		/// if the secondary section is specified then add any commands that 
		/// the specific add-on requires for this secondary scenario.
		/// otherwise add commands that the add-on requires for this scenario.
		/// The WebEditor calls this function for every add-on for each scenario.
		/// </summary>
		/// <param name="args">The event arguments.</param>
		public void UpdateAddCommands(Add.ICommandsData args)
		{
            string mode = Utilities.GetViewModeFromUrlParameter(args.HostApplicationViewParameter);
			if (!DatabaseCompliant(args.SmSession))
				return;

            switch (mode)
            {
                // Only the project selector adds commands in the Add scenario.
                case Constants.ParameterValue.ProjectSelector:
			        GetProjectSelector(args.SmSession).UpdateCommands(ScenarioType.Add, args);
                    break;
                default:
                    break;
            }
		}

		/// <summary>
		/// Updates the commands of the add-on. 
		/// In this function we specify what commands to add. ( Call back functions )
		/// if the secondary section is specified then add any commands that 
		/// the specific add-on requires for this secondary scenario.
		/// otherwise add commands that the add-on requires for this scenario.
		/// The WebEditor calls this function for every add-on for each scenario.
		/// </summary>
		/// <param name="args">The event arguments.</param>
		private void UpdateSearchCommands(Search.ICommandsData args)
		{
			string mode = Utilities.GetViewModeFromUrlParameter(args.HostApplicationViewParameter);
			if (!DatabaseCompliant(args.SmSession))
				return;

			switch (mode)
			{
				case Constants.ParameterValue.ProjectSelector:
					GetProjectSelector(args.SmSession).UpdateCommands(ScenarioType.Search, args);
					break;
				case Constants.ParameterValue.Open:
				case Constants.ParameterValue.OpenReadOnly:
					GetOpen().UpdateCommands(ScenarioType.Search, args);
					break;
				case Constants.ParameterValue.InsertComponent:
					GetInsertComponent().UpdateCommands(ScenarioType.Search, args);
					break;
				case Constants.ParameterValue.ReplaceComponent:
					GetReplaceComponent().UpdateCommands(ScenarioType.Search, args);
					break;
				case Constants.ParameterValue.ReplaceWithSelectedRevision:
					GetReplaceWithSelectedRevision(args.SmSession).UpdateCommands(ScenarioType.Search, args);
					break;
				// Modes without a handler, such as Save As and FindComponent, get a Cancel command
				// in the General section only. The callback is registered with true, while the
				// highlight callback uses false.
				default:
					switch (args.Section)
					{
						case Search.Section.General:
							args.Commands.AddContext(Constants.MenuContext.Cancel);
							args.Commands.SetCallback(
								Constants.MenuCommand.Cancel,
								Constants.EventName.Cancel,
								true,
								null);
							break;
					}
					break;
			}
		}

		/// <summary>
		/// Updates the commands of the add-on. 
		/// In this function we specify what commands to add. ( Call back functions )
		/// if the secondary section is specified then add any commands that 
		/// the specific add-on requires for this secondary scenario.
		/// otherwise add commands that the add-on requires for this scenario.
		/// The WebEditor calls this function for every add-on for each scenario.
		/// </summary>
		/// <param name="args">The event arguments.</param>
		private void UpdateMainDesktopObjectsCommands(MainDesktopObjects.ICommandsData args)
		{
			string mode = Utilities.GetViewModeFromUrlParameter(args.HostApplicationViewParameter);
			if (!DatabaseCompliant(args.SmSession))
				return;

			// The Tabs and DataGrid sections react only to project selector mode. Every other
			// handler is consulted in the General section alone.
			switch (args.Section)
			{
                case MainDesktopObjects.Section.General:
				    switch (mode)
				    {
					    case Constants.ParameterValue.ProjectSelector:
						    GetProjectSelector(args.SmSession).UpdateCommands(ScenarioType.MainDesktopObjects, args);
						    break;
					    case Constants.ParameterValue.ReplaceWithSelectedRevision:
						    GetReplaceWithSelectedRevision(args.SmSession).UpdateCommands(ScenarioType.MainDesktopObjects, args);
						    break;
					    case Constants.ParameterValue.ReplaceComponent:
						    GetReplaceComponent().UpdateCommands(ScenarioType.MainDesktopObjects, args);
						    break;
					    case Constants.ParameterValue.InsertComponent:
						    GetInsertComponent().UpdateCommands(ScenarioType.MainDesktopObjects, args);
						    break;
					    case Constants.ParameterValue.Open:
					    case Constants.ParameterValue.OpenReadOnly:
						    GetOpen().UpdateCommands(ScenarioType.MainDesktopObjects, args);
						    break;
					    case Constants.ParameterValue.Save:
						    GetSave(args.SmSession).UpdateCommands(ScenarioType.MainDesktopObjects, args);
						    break;
					    default:
						    break;
				    }
				    break;
                case MainDesktopObjects.Section.Tabs:
                    switch (mode)
                    {
                        case Constants.ParameterValue.ProjectSelector:
                            GetProjectSelector(args.SmSession).UpdateCommands(ScenarioType.MainDesktopObjects, args);
                            break;
                        default:
                            break;
                    }
                    break;
                case MainDesktopObjects.Section.DataGrid:
                    switch (mode)
                    {
                        case Constants.ParameterValue.ProjectSelector:
                            GetProjectSelector(args.SmSession).UpdateCommands(ScenarioType.MainDesktopObjects, args);
                            break;
                        default:
				    break;
			    }
				    break;
            }
        }

        /// <summary>
        /// Updates the leading object commands of the add-on according to the current mode.
        /// </summary>
		/// <param name="args">The event arguments.</param>
        private void UpdateLeadingObjectCommands(LeadingObject.ICommandsData args)
		{
			string mode = Utilities.GetViewModeFromUrlParameter(args.HostApplicationViewParameter);
			if (!DatabaseCompliant(args.SmSession))
				return;

			switch (args.Section)
			{
				case LeadingObject.Section.General:
					switch (mode)
					{
						case Constants.ParameterValue.ProjectSelector:
							GetProjectSelector(args.SmSession).UpdateCommands(ScenarioType.LeadingObject, args);
							break;
						case Constants.ParameterValue.ReplaceWithSelectedRevision:
							GetReplaceWithSelectedRevision(args.SmSession).UpdateCommands(ScenarioType.LeadingObject, args);
							break;
						case Constants.ParameterValue.ReplaceComponent:
							GetReplaceComponent().UpdateCommands(ScenarioType.LeadingObject, args);
							break;
						case Constants.ParameterValue.InsertComponent:
							GetInsertComponent().UpdateCommands(ScenarioType.LeadingObject, args);
							break;
						case Constants.ParameterValue.Open:
						case Constants.ParameterValue.OpenReadOnly:
							GetOpen().UpdateCommands(ScenarioType.LeadingObject, args);
							break;
						case Constants.ParameterValue.Save:
							GetSave(args.SmSession).UpdateCommands(ScenarioType.LeadingObject, args);
							break;
						default:
							break;
					}
					break;
				case LeadingObject.Section.Tabs:
					switch (mode)
					{
						case Constants.ParameterValue.ProjectSelector:
							GetProjectSelector(args.SmSession).UpdateCommands(ScenarioType.LeadingObject, args);
							break;
						default:
							break;
					}
					break;
				case LeadingObject.Section.DataGrid:
					switch (mode)
					{
						case Constants.ParameterValue.ProjectSelector:
							GetProjectSelector(args.SmSession).UpdateCommands(ScenarioType.LeadingObject, args);
							break;
						default:
							break;
					}
					break;
			}
		}

        /// <summary>
        /// Updates the toolbar commands of the add-on according to the current mode.
        /// </summary>
		/// <param name="args">The event arguments.</param>
        private void UpdateToolbarCommands(Toolbar.ICommandsData args)
		{
			string mode = Utilities.GetViewModeFromUrlParameter(args.HostApplicationViewParameter);
			if (!DatabaseCompliant(args.SmSession))
				return;

			// The toolbar has no project selector or FindComponent case, so those modes add no
			// toolbar commands.
			switch (mode)
			{
				case Constants.ParameterValue.Open:
				case Constants.ParameterValue.OpenReadOnly:
					GetOpen().UpdateCommands(ScenarioType.Toolbar, args);
					break;
				case Constants.ParameterValue.InsertComponent:
					GetInsertComponent().UpdateCommands(ScenarioType.Toolbar, args);
					break;
				case Constants.ParameterValue.ReplaceComponent:
					GetReplaceComponent().UpdateCommands(ScenarioType.Toolbar, args);
					break;
				case Constants.ParameterValue.ReplaceWithSelectedRevision:
					GetReplaceWithSelectedRevision(args.SmSession).UpdateCommands(ScenarioType.Toolbar, args);
					break;
				case Constants.ParameterValue.Save:
					GetSave(args.SmSession).UpdateCommands(ScenarioType.Toolbar, args);
					break;
				default:
					break;
			}
		}

        /// <summary>
        /// Updates Search results commands for each add-on for each scenario.
        /// In this function you can add to the user interface (UI)
        /// any commands for the add-on example panel, commands elements and more,
        /// assuming the given scenario is the ScenarioType.SearchResults scenario.
        /// </summary>
        /// <param name="args">The commands input event args.</param>
        /// 
        private void UpdateSearchResultsCommands(SearchResults.ICommandsData args)
        {
            string mode = Utilities.GetViewModeFromUrlParameter(args.HostApplicationViewParameter);
            if (!DatabaseCompliant(args.SmSession))
                return;
            switch (args.Section)
            {
                case SearchResults.Section.Objects:
                    switch (mode)
                    {
                        case Constants.ParameterValue.InsertComponent:
                            GetInsertComponent().UpdateCommands(ScenarioType.SearchResults, args);
                            break;
                        case Constants.ParameterValue.ReplaceComponent:
                            GetReplaceComponent().UpdateCommands(ScenarioType.SearchResults, args);
                            break;
                        case Constants.ParameterValue.ReplaceWithSelectedRevision:
                            GetReplaceWithSelectedRevision(args.SmSession).UpdateCommands(ScenarioType.SearchResults, args);
                            break;
                        case Constants.ParameterValue.Open:
                        case Constants.ParameterValue.OpenReadOnly:
                            GetOpen().UpdateCommands(ScenarioType.SearchResults, args);
                            break;
                        case Constants.ParameterValue.ProjectSelector:
                            GetProjectSelector(args.SmSession).UpdateCommands(ScenarioType.SearchResults, args);
                            break;
                        default:
                            // Any Objects-section mode not matched above, such as Save As or
                            // FindComponent, gets only a Cancel command.
                            args.Commands.AddContext(Constants.MenuContext.Cancel);
                            args.Commands.SetCallback(
                                Constants.MenuCommand.Cancel,
                                Constants.EventName.Cancel,
                                true,
                                null);
                            break;

                    }
                    break;
                case SearchResults.Section.Preview:
                    // Only the first selected object is considered for the preview. Further
                    // selections are ignored.
                    ObjectIdentifier selectedObject = args.SelectedObjects[0];
                    if (selectedObject != null)
                    {
                        // If the database has no mechanism with this name, no Highlight command is
                        // offered.
                        ISmDatabaseMechanism catiaDatabase = args.SmSession.MetaInfo.get_DatabaseMechanismByName(Utilities.GetDatabaseMechanismName());
                        if (catiaDatabase != null)
                        {
                            // The object is fetched through ObjectCache, so repeated previews of
                            // the same identifier go through that cache.
                            ISmObject currentObject = ObjectCache.GetObject(args.SmSession, selectedObject);
                            // An object counts as a database object when any of its optional class
                            // mechanisms carries this database's DB_MECHANISM_ID. The loop stops
                            // at the first match.
                            ISmSupportedClassMechanisms objMechanisms = currentObject.OptionalClassMechanisms;
                            bool isCatiaObject = false;
                            for (int i = 0; i < objMechanisms.Count; i++)
                            {
                                ISmClassMechanism behaviour = objMechanisms[i];
                                if (catiaDatabase.Id == ((ISmRawClassMechanism)behaviour).Data.get_ValueAsInteger("DB_MECHANISM_ID"))
                                {
                                    isCatiaObject = true;
                                    break;
                                }
                            }
                            // Objects without such a mechanism get no Highlight command at all,
                            // not a disabled one.
                            if (isCatiaObject)
                            {
                                args.Commands.AddContext(Constants.MenuContext.HighLight);
                                // Each parameter is added only when the object's class defines the
                                // attribute. A class with FILE_ID and TDM_FILE_VERSION but no
                                // component name sends just two parameters.
                                NameValueCollection callbackParameters = null;
                                if (args.SelectedObjects[0] != null)
                                {
                                    callbackParameters = new NameValueCollection();
                                    if (currentObject.SmClass.AttributeExists(Constants.AttributeNames.FILE_ID))
                                    {
                                        // Values are passed as their ToString form, which is what
                                        // the callback receives.
                                        callbackParameters.Add(Constants.EventParameter.FileId, currentObject.get_Value(Constants.AttributeNames.FILE_ID).ToString());
                                    }
                                    if (currentObject.SmClass.AttributeExists(Constants.AttributeNames.TDM_FILE_VERSION))
                                    {
                                        callbackParameters.Add(Constants.EventParameter.FileVersion, currentObject.get_Value(Constants.AttributeNames.TDM_FILE_VERSION).ToString());
                                    }
                                    if ((currentObject.SmClass.AttributeExists(Constants.AttributeNames.TDM_COMPONENT_NAME)))
                                    {
                                        callbackParameters.Add(Constants.EventParameter.ComponentName, currentObject.get_Value(Constants.AttributeNames.TDM_COMPONENT_NAME).ToString());
                                    }
                                }
                                // Highlight is registered with false, while the Cancel callbacks
                                // above use true. The parameters collection may hold fewer than
                                // three entries.
                                args.Commands.SetCallback(
                                    Constants.MenuCommand.HighlightInCATIA,
                                    Constants.EventName.HighlightInCATIA, 
                                    false, 
                                    callbackParameters);
                            }
                        }
                    }
                    break;
            }
        }
        #endregion Commands

        #region IWebEditorAddOnUrl Members
        /// <summary>
        /// Gets the URL of an add-on toolbar - an HTML page which will be
        /// displayed on top of all other UI.
        /// </summary>
        /// <returns>A URL or an empty string.</returns>
        public string GetToolbarUrl()
		{
            return string.Empty;
        }

        /// <summary>
        /// Gets the URL of the HTML page that will display the preview for
        /// the add-on.
        /// </summary>
        /// <returns>A URL or an empty string.</returns>
        public string GetPreviewUrl()
		{
            // The pages extension is supplied as the format argument of the preview URL.
            return string.Format(Constants.Url.Preview, ApplicationUtility.GetPagesExtension());
        }

        /// <summary>
        /// This method is invoked when the host application redirects the page
        /// back to WebEditor. It enables each add-on to write the redirection
        /// back code for its own operation (intended for the add-ons 
        /// implementing IWebEditorAddOnPageUrl, or the built-in ones).
        /// It is called for each of the redirection-back URL variations - 
        /// NewObjectUrl, OpenReadOnlyUrl and OpenForModificationUrl, differing
        /// according to the current WebEditorMode of the WebEditor.
        /// </summary>		
        public void AddOnPageGenerator( ISmObject smObject, IAddOnManager addOnManager, Page page)
		{
            // The script helper is bound to this page. All redirects below register client script
            // on it instead of redirecting on the server.
            var clientScriptHelper = JalvoVan.Std.Web.ClientScriptHelper.GetCurrent(page);
            string mode = Utilities.GetViewModeFromUrlParameter(addOnManager.HostApplicationViewParameter );
			// The redirect is chosen by mode. Modes not listed register no script, so the page
			// stays as the editor rendered it.
			switch (mode)
			{
				case Constants.ParameterValue.Open:
					// Non-database file types are left alone in Open mode.
					if (JalvoVan.Std.Applications.WebEditor.Utilities.IsCATIAFileType(smObject))
					{
						// Checked-out or new objects go straight back to the host application
						// through the callback page. Otherwise the user is first sent to the open
						// dialog.
						if (Utilities.IsObjectCheckedOutOrNew(smObject))
						{
							Utilities.RegisterRedirectToCallbackPage(clientScriptHelper, smObject, addOnManager);
						}
						else
						{
							Utilities.RegisterRedirectToOpenDialogPage(clientScriptHelper, smObject, addOnManager);
						}
					}
					break;
				case Constants.ParameterValue.InsertComponent:
				case Constants.ParameterValue.ReplaceComponent:
				case Constants.ParameterValue.ReplaceWithSelectedRevision:
				case Constants.ParameterValue.OpenReadOnly:
					if (JalvoVan.Std.Applications.WebEditor.Utilities.IsCATIAFileType(smObject))
					{
						// In these modes an object that is not checked out and not new goes to the
						// lifecycle page instead of the open dialog used by Open.
						if (Utilities.IsObjectCheckedOutOrNew(smObject))
						{
							Utilities.RegisterRedirectToCallbackPage(clientScriptHelper, smObject, addOnManager);
						}
						else
						{
							Utilities.RegisterRedirectToLifecyclePage(clientScriptHelper, smObject, addOnManager);
						}
					}
					break;
				case Constants.ParameterValue.Save:
					// Save As registers its scripts for any object, with no file-type check.
					Utilities.RegisterRedirectToSaveScript(clientScriptHelper, smObject);
					// Both flags are true here. They drive the visibility of the save panel
					// through client script.
					Utilities.RegisterSavePanelVisibilityScriptCall(clientScriptHelper, true, true);
					break;
				default:
					break;
			}
		}

        /// <summary>
        /// Gets the page title from the resource file.
        /// </summary>
        /// <returns>The page title.</returns>
        /// 
        public string GetPageTitle( IAddOnManager addOnManager )
		{
            string mode = Utilities.GetViewModeFromUrlParameter(addOnManager.HostApplicationViewParameter);
			switch (mode)
			{
				case Constants.ParameterValue.Open:
				case Constants.ParameterValue.OpenReadOnly:
					return NlsUtility.GetTranslatedMessageToHtml(Constants.Nls.Namespaces.CATIANamespace, Constants.Nls.CommonKey.Open, "Open");
				case Constants.ParameterValue.FindComponent:
					return NlsUtility.GetTranslatedMessageToHtml(Constants.Nls.Namespaces.CATIANamespace, Constants.Nls.CommonKey.FindComponent, "Find Component");
				case Constants.ParameterValue.InsertComponent:
					return NlsUtility.GetTranslatedMessageToHtml(Constants.Nls.Namespaces.CATIANamespace, Constants.Nls.CommonKey.InsertComponent, "Insert Component");
				case Constants.ParameterValue.ProjectSelector:
					return NlsUtility.GetTranslatedMessageToHtml(Constants.Nls.Namespaces.CATIANamespace, Constants.Nls.CommonKey.Selector, "Selector");
				case Constants.ParameterValue.ReplaceComponent:
					return NlsUtility.GetTranslatedMessageToHtml(Constants.Nls.Namespaces.CATIANamespace, Constants.Nls.CommonKey.ReplaceComponent, "Replace Component");
				case Constants.ParameterValue.ReplaceWithSelectedRevision:
					return NlsUtility.GetTranslatedMessageToHtml(Constants.Nls.Namespaces.CATIANamespace, Constants.Nls.CommonKey.ReplaceWithSelectedRevision, "Replace With Selected Revision");
				case Constants.ParameterValue.SmartFileExplorer:
					// This label is read from the WebEditor's own resource file, not the add-on's.
					return NlsUtility.GetTranslatedMessageToHtml("jalvovan.std.NLS.Controls.WebEditor", "LBLSMARTFILEEXPLORER", "File Explorer"); 
                case Constants.ParameterValue.Save:
					return NlsUtility.GetTranslatedMessageToHtml(Constants.Nls.Namespaces.CATIANamespace, Constants.Nls.CommonKey.SaveAs, "Save As");
				default:
					// An empty title is returned for unknown modes, including an absent view
					// parameter.
					return string.Empty;
			}
        }

        /// <summary>
        /// Determines whether the add-on page needs to display
        /// the object's lifecyle buttons.
        /// </summary>
        /// <returns>True for the open, insert and replace modes, otherwise false.</returns>
        public bool NeedToDisplayLifeCycleGui( IAddOnManager addOnManager )
		{
            // Lifecycle buttons are shown for the open, insert and replace modes. Save As,
            // FindComponent and project selector return false.
            string mode = Utilities.GetViewModeFromUrlParameter(addOnManager.HostApplicationViewParameter);
			switch (mode)
			{
				case Constants.ParameterValue.Open:
				case Constants.ParameterValue.OpenReadOnly:
				case Constants.ParameterValue.InsertComponent:
				case Constants.ParameterValue.ReplaceComponent:
				case Constants.ParameterValue.ReplaceWithSelectedRevision:
					return true;
                default:
				    return false;
			}
        }

        /// <summary>
        /// Retrieves the size of the toolbar that is created in
        /// UpdateViewWebUiComponent. By default, a toolbar's size 
        /// is 40 pixel high, so we must return the size in case the size is 
        /// not 40 pixel high.
        /// </summary>
        /// <returns>A size or an empty string.</returns>
        /// 
        public string GetFramesetRowSize(PageInput pageInput, string mode, string viewFolderName)
		{
            // Frameset row syntax: a 40-pixel first row, with the rest of the height ("*") going
            // to the second. The same value is returned for every mode and input.
            return "40,*";
        }

        /// <summary>
        /// Retrieves the size of the header that
        /// add-on add to the top of the WebEditor page. 
        /// By default, WebEditor UI size is 105 pixel high in the top (as the UIComponent),
        /// so we must return the size in case we want to change this.
        /// </summary>
        /// <returns>A size or an empty string.</returns>
        /// 
        public string GetToolbarFramesetRowSize(IAddOnManager addOnManager )
        {
            string mode =  Utilities.GetViewModeFromUrlParameter(addOnManager.HostApplicationViewParameter);
            // Only Save As enlarges the top row to 105 pixels. An empty string leaves the editor's
            // default.
            switch (mode)
            {
                case Constants.ParameterValue.Save:
                    return "105,*";
                default:
                    return string.Empty;

            }
        }

        /// <summary>
        /// A method that is used to determine whether the profile
        /// card mode HTML buttons need to be rendered.
        /// </summary>
        /// <returns>Always returns true in this add-on.</returns>
        public bool NeedToDisplayProfileCardModeButtons()
        {
            // These flags do not depend on the mode, so the buttons and list are requested in
            // every mode.
            return true;
        }

        /// <summary>
        /// A method that is used to determine whether the Project Browser
        /// HTML buttons need to be rendered.
        /// </summary>
        /// <returns>Always returns true in this add-on.</returns>
        public bool NeedsToDisplayProjectBrowserButtons()
        {
            return true;
        }

        /// <summary>
        /// A method that is used to determine whether the add to favorites 
        /// and remove from favorites HTML buttons need to be rendered.
        /// </summary>
        /// <returns>Always returns true in this add-on.</returns>
        public bool NeedsToDisplayAddRemoveFromFavoriteButtons()
        {
            return true;
        }

        /// <summary>
        /// A method that is used to determine whether the quick search 
        /// list need to be rendered in this add-on.
        /// </summary>
        /// <returns>Always returns true in this add-on.</returns>
        public bool NeedToShowQuickSearchesList()
        {
            return true;
        }
		#endregion IWebEditorAddOnUrl Members
	}
}
