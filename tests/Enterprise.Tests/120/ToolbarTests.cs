/*
 * Checks the mode-switch actions provider registered on a ContextActionsManager. The toolbar
 * should receive every action definition, but an action is expected only for a recognized mode id.
 * The built action switches the mode and then refuses to run again. The Toolbar fake keeps
 * whatever SetContext last passed it, and Modes starts in complete tree view mode and records each
 * switch.
 */
using System.Collections.Generic;
using JalvoVan.Std.Bom.Editor.UI.Logic;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.UI.Logic;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using Xunit;

namespace Enterprise.Tests.Part120
{
    public class ToolbarTests
    {
        class Modes : IModeManager
        {
            /// <summary>
            /// Starts in a mode other than the single mode, so switching to single is both allowed
            /// and observable.
            /// </summary>
            public string Current = "CompleteTreeViewMode";
            public void SwitchToMode(string modeId) { Current = modeId; }
            public string GetCurrentModeId() { return Current; }
        }

        // The PLM client's toolbar: it shows what SetContext gives it.
        class Toolbar : JalvoVan.Std.Bom.Model.UI.Interfaces.IContextUI
        {
            public IActionDefinitionCollection Definitions;
            public IActionsCollection Actions;
            public void SetContext(IActionDefinitionCollection definitions, IActionsCollection actions) { Definitions = definitions; Actions = actions; }
        }

        [Fact]
        public void ModeCommandsAreOfferedByIdAndANotAllowedOneIsRefused()
        {
            var modes = new Modes();
            // Both definitions share this parameter, which carries the modes manager the actions
            // switch.
            var parameter = new ActionDefinitionToolbarWorkflowParameter(modes, null, null);
            var definitions = new ActionDefinitionCollection();
            definitions.Add(new ActionDefinition("single", "Single level", "stdTreeViewSingleMode", null, parameter, new NullIcon()));
            definitions.Add(new ActionDefinition("up", "Upper node", "stdUpperNode", null, parameter, new NullIcon()));
            var toolbar = new Toolbar();
            var manager = new ContextActionsManager(toolbar);
            manager.RegisterListener(new ModeSwitchActionsProvider(definitions, new ToolbarActionsFactory(null)));

            // Asks the registered provider for its actions and hands the result to the toolbar
            // through SetContext.
            manager.CollectActions();

            // Both definitions reach the toolbar, including the one that gets no action.
            Assert.Equal(2, toolbar.Definitions.Count);
            // The test expects no action for the upper-node id, although its definition is listed.
            Assert.Null(toolbar.Actions.FindAction("stdUpperNode"));
            IContextAction single = toolbar.Actions.FindAction("stdTreeViewSingleMode");
            single.Execute();
            Assert.Equal("SingleTreeViewMode", modes.GetCurrentModeId());
            // The current mode now equals the action's own mode, so it refuses to run again.
            Assert.False(single.AllowOperation());
        }
    }
}
