using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using System.Collections;
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.UI.Logic;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	/// <summary>
	/// This is a base class for actions providers which create a collection of contextual actions for a single-dimensional
    /// UI hierarchy.
	/// </summary>
	public abstract class BaseOneDimensionActionsProvider : IActionsProvider, IContextManagerListener
	{
        /// <summary>
        /// This factory creates contextual actions.
        /// </summary>
        protected readonly IContextActionFactory contextActionFactory;

        /// <summary>
        /// This is a collection of action definitions that compose data of an action.
        /// </summary>
        protected readonly IActionDefinitionCollection actionsDefinitions;

        /// <summary>
        /// This is a delegate that is used by context-switching managers to collect actions
        /// for certain context.
        /// </summary>
        protected CollectActionsEventHandler collectActionsEventHandler;

        /// <summary>
        /// This variable keeps actions created by this provider.
        /// </summary>
        protected Hashtable contextActions;

        
        /// <summary>
        /// This is a constructor of the provider.
        /// </summary>
        /// <param name="actionDefinitionCollection">This parameter specifies action definitions that compose data of an action.</param>
        /// <param name="contextActionFactory">This is a factory instance that is used by the provider to create contextual actions.</param>
        protected BaseOneDimensionActionsProvider(IActionDefinitionCollection actionDefinitionCollection, IContextActionFactory contextActionFactory)
		{
            this.contextActionFactory = contextActionFactory;
            this.actionsDefinitions = actionDefinitionCollection;

            // Actions are prepared before the provider is fully used, so every definition in the
            // tree must map to an action with a non-null ID.
            contextActions = new Hashtable();
            collectActionsEventHandler = new CollectActionsEventHandler(ContextSwitchManager_OnCollectActions);
            
            // This is called from the base constructor, so a derived class's own fields are not
            // yet initialised when the factory is invoked.
            PrepareActions(actionsDefinitions);
        }

        /// <summary>
        /// This method instantiates actions for a given definition. 
        /// </summary>
        /// <param name="sourceDefinitions">Definition to use for instantiation.</param>
        public void PrepareActions(IActionDefinitionCollection sourceDefinitions)
        {
            IContextAction contextAction;

            // Definitions are walked depth-first, each parent before its children.
            foreach (IActionDefinition actionDefinition in sourceDefinitions)
            {
                contextAction = contextActionFactory.GetAction(actionDefinition);

                // Keep actions by their identifiers in an intermediate collection.
                contextActions.Add(contextAction.ID, contextAction);

                PrepareActions(actionDefinition.ActionDefinitions);
            }
		}
		
        /// <summary>
        /// This method is called by context-switching subscribers when the context changes, meaning when contextual actions
        /// should be upgraded.
        /// </summary>
        /// <param name="actionDefinitionCollection">This parameter is a collection of action definitions used to retrieve action properties.</param>
        /// <param name="contextActionsCollection">This parameter collects actions. Each time a new action is created, it is added to this collection.</param>
        private void ContextSwitchManager_OnCollectActions(IActionDefinitionCollection actionDefinitionCollection, IActionsCollection contextActionsCollection)
		{
            // The provider's own definitions are always the source; the collection passed in only
            // receives the rebuilt definitions.
            CollectContextActions(this.actionsDefinitions, actionDefinitionCollection, contextActionsCollection);
        }

		public CollectActionsEventHandler CollectActionsEventHandler
		{
			get
			{
				return collectActionsEventHandler;
			}
		}

        /// <summary>
        /// This method collects actions by iterating action definitions and retrieving actions in conjunction with action scopes depending on
        /// the location where the action is located (detail view, context menu, etc.).
        /// </summary>
        /// <param name="sourceDefinitions">Action definitions to iterate through.</param>
        /// <param name="actionDefinitionCollection">This parameter is a collection of action definitions used to retrieve action properties.</param>
        /// <param name="contextActionsCollection">This parameter collects actions. Each time a new action is created, it is added to this collection.</param>
        protected virtual void CollectContextActions(IActionDefinitionCollection sourceDefinitions, IActionDefinitionCollection actionDefinitionCollection, IActionsCollection contextActionsCollection)
		{
            IContextAction contextAction;
            IActionDefinition actionDefinition;

            foreach (IActionDefinition sourceActionDefinition in sourceDefinitions)
            {
                // The lookup relies on PrepareActions having stored an action under this ID; a
                // missing entry yields null and the Execute delegate below throws.
                contextAction = (IContextAction)contextActions[sourceActionDefinition.ActionID];
                // A fresh definition is built so that its ExecuteHandler is bound to the cached
                // action while the other properties are copied from the source definition.
                actionDefinition = new ActionDefinition(sourceActionDefinition.Name, sourceActionDefinition.Caption, sourceActionDefinition.ActionID, new ExecuteHandler(contextAction.Execute), sourceActionDefinition.Parameter, sourceActionDefinition.Icon);

                // The definition is added even when the operation is not allowed, so a disallowed
                // entry keeps its place but gets no action and no children.
                actionDefinitionCollection.Add(actionDefinition);

                if (contextAction.AllowOperation())
                {
                    contextActionsCollection.Add(contextAction);

                    // Children are collected into the new definition's own collection, which keeps
                    // the rebuilt tree in the same shape as the source.
                    CollectContextActions(sourceActionDefinition.ActionDefinitions, actionDefinition.ActionDefinitions, contextActionsCollection);
                }
            }
        }
    }
}
