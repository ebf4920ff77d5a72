/*
 * Tests two BOM editor actions against a session with Part and ECO classes, where a workflow store
 * and a GUI services object are registered as session services. Selection and Editor record what
 * the actions do: the selected nodes, how often the tree is refreshed, and whether update calls
 * are balanced. One test checks that initiating a process requires a selection and then starts one
 * process of the named class holding every selected part. The other checks that a demote changes
 * nothing after a cancelled dialog and refreshes the tree once after a confirmed one.
 */
using JalvoVan.Std.Bom.Editor.JalvoVan;
using JalvoVan.Std.Bom.Editor.JalvoVan.Actions;
using JalvoVan.Std.Bom.Editor.UI.Logic.Actions;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using Xunit;

namespace Enterprise.Tests.Part118
{
    public class OperationExecutorTests
    {
        class Selection : ISelectionManager
        {
            /// <summary>
            /// Starts empty, so an action checked before SetSelection sees no nodes.
            /// </summary>
            public INode[] Nodes = new INode[0];
            public void SetSelection(INode[] selection) { Nodes = selection; }
            public INode[] GetSelection() { return Nodes; }
            public void RegisterListener(ISelectionManagerListener listener) { }
            public void UnregisterListener(ISelectionManagerListener listener) { }
            public void ClearSelection() { Nodes = new INode[0]; }
        }

        class Editor : IBomEditorLogic
        {
            /// <summary>
            /// Updates rises on BeginUpdate and falls on EndUpdate, so zero after an action means
            /// every begin was matched by an end.
            /// </summary>
            public int Refreshed, Updates;
            public void Initialize(INode rootNode, IBaseLinkNodeType h, IBaseLinkNodeType s) { }
            public void RefreshTree() { Refreshed++; }
            public void BeginUpdate() { Updates++; }
            public void EndUpdate() { Updates--; }
            public void ExportCurrentViewToExcel(string exportedFileName, string templateFileName) { }
        }

        // The PLM client: a session with parts, a workflow engine and its GUI store.
        readonly SmSessionClass session = new SmSessionClass();
        readonly SmFlowStoreClass flow;
        readonly SmGUIServicesClass gui = new SmGUIServicesClass();
        readonly Selection selection = new Selection();
        readonly INode bolt, nut;

        public OperationExecutorTests()
        {
            session.MetaInfoObject.DefineClass(12, "Part", "PART", ClassTypeEnum.ClassType_SuperClass);
            session.MetaInfoObject.DefineClass(40, "ECO", "ECO", ClassTypeEnum.ClassType_SuperClass);
            // Registers the flow store and the GUI services in the session and links the GUI
            // services back to it. The executors receive only the session, and the tests read
            // results from these two objects.
            flow = new SmFlowStoreClass(session);
            session.Services["SmartFlow.SmFlowStore"] = flow;
            gui.Session = session;
            session.Services["SmGUISrv.SmGUIServices"] = gui;
            INodeType part = new JalvoVanNodeTypeFactory(session.MetaInfo).GetNodeTypeByName("Part");
            // Two new part objects wrapped as nodes. They are never inserted; the tests only
            // compare their identities.
            bolt = new JalvoVanNode(session.ObjectStore.NewObject(12), part);
            nut = new JalvoVanNode(session.ObjectStore.NewObject(12), part);
        }

        [Fact]
        public void InitiateProcessStartsTheNamedProcessWithAllSelectedParts()
        {
            var action = new InitiateProcessAction(new JalvoVanInitiateProcessOperationExecutor(session), "ECO", selection, null);
            // With nothing selected, the action is not allowed.
            Assert.False(action.AllowOperation());
            selection.SetSelection(new[] { bolt, nut });
            Assert.True(action.AllowOperation());

            // Starts one ECO process (class 40) that holds both selected parts.
            action.Execute();

            Assert.Single(flow.Processes);
            Assert.Equal(40, flow.Processes[0].ClassId);
            Assert.Equal(2, flow.Processes[0].Objects.RecordCount);
        }

        [Fact]
        public void LifecycleDemoteRefreshesTheTreeOnlyWhenTheUserConfirms()
        {
            var editor = new Editor();
            var action = new LifecycleDemoteAction(new JalvoVanLifecycleDemoteOperationExecutor(session, LifeCycleDialogStyle.Simple), editor, selection);
            Assert.Equal("stdstdDirectBOMLFCDemote", action.ID);
            selection.SetSelection(new[] { bolt });

            // The first run's dialog answers Cancel, so nothing is demoted and the tree is not
            // refreshed. The second run has no queued answer, and the test expects it to demote
            // the bolt and refresh the tree once.
            gui.Store.DialogResults.Enqueue(ModalResultEnum.MrCancel);
            action.Execute();
            Assert.Equal(0, editor.Refreshed);
            Assert.Empty(gui.Store.Demoted);

            action.Execute();
            Assert.Equal(1, editor.Refreshed);
            Assert.Equal(0, editor.Updates);
            // The first demoted entry must be the bolt's own object, not a copy.
            Assert.Same(((JalvoVanNode)bolt).SmObject, gui.Store.Demoted[0][0]);
        }
    }
}
