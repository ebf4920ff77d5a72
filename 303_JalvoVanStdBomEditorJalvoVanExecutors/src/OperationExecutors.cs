using global::JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using global::JalvoVan.Std.Data.Interfaces;
using global::JalvoVan.Std.Data.JalvoVan.Interfaces;
using global::JalvoVan.Std.Interop.JalvoVan.SmApplic;
using global::JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using global::JalvoVan.Std.Interop.JalvoVan.SmGUISrv;

namespace JalvoVan.Std.Bom.Editor.JalvoVan
{
    /// <summary>The PLM objects of the selected rows: the part of a link row, the object of a part row.</summary>
    internal static class SelectedObjects
    {
        public static ISmObject Of(INode node)
        {
            ILink link = node as ILink;
            return ((IJalvoVanNode)(link != null ? link.ChildNode : node)).SmObject;
        }
    }

    /// <summary>
    /// Starts a workflow process (the process class named processName) on the selected parts through the
    /// PLM client's workflow engine ("SmartFlow.SmFlowStore"): its initiate view, with the parts attached.
    /// </summary>
    public class JalvoVanInitiateProcessOperationExecutor : IInitiateProcessOperationExecutor
    {
        private readonly ISmSession smSession;

        public JalvoVanInitiateProcessOperationExecutor(ISmSession smSession)
        {
            this.smSession = smSession;
        }

        public bool AllowOperation(INode[] selectedNodes, string processName)
        {
            return selectedNodes != null && selectedNodes.Length > 0 && smSession.MetaInfo.get_SmClassByName(processName) != null;
        }

        public bool Execute(INode[] selectedNodes, string processName)
        {
            ISmFlowStore flowStore = (ISmFlowStore)smSession.GetService("SmartFlow.SmFlowStore");
            ISmWorkflowInitiateView initiateView = flowStore.NewWorkflowInitiateView();
            ISmMultiObjects multiObjects = smSession.ObjectStore.NewMultiObjects();
            foreach (INode node in selectedNodes)
            {
                ISmObject smObject = SelectedObjects.Of(node);
                multiObjects.AddObject(smObject.SmClass.SuperClassId.ToString(), smObject);
            }
            initiateView.AttachedObjects = multiObjects;
            initiateView.ProcessClassId = smSession.MetaInfo.get_SmClassByName(processName).ClassId;
            initiateView.ShowModal();
            return true;
        }
    }

    /// <summary>
    /// Demotes the selected parts through the PLM client's GUI store (its lifecycle dialog unless the style
    /// is None); true when the user confirmed, so the editor refreshes its tree.
    /// </summary>
    public class JalvoVanLifecycleDemoteOperationExecutor : ILifecycleOperationExecutor
    {
        private readonly ISmSession smSession;
        private readonly Actions.LifeCycleDialogStyle dialogStyle;

        public JalvoVanLifecycleDemoteOperationExecutor(ISmSession smSession, Actions.LifeCycleDialogStyle dialogStyle)
        {
            this.smSession = smSession;
            this.dialogStyle = dialogStyle;
        }

        public bool AllowOperation(INode[] selectedNodes)
        {
            return selectedNodes != null && selectedNodes.Length > 0;
        }

        public bool Execute(INode[] selectedNodes)
        {
            ISmObjects objects = smSession.ObjectStore.NewObjects();
            foreach (INode node in selectedNodes) objects.Add(SelectedObjects.Of(node));
            ISmGUIStore guiStore = ((ISmGUIServices)smSession.GetService("SmGUISrv.SmGUIServices")).GUIStore;
            return guiStore.Demote(objects, null, null, dialogStyle != Actions.LifeCycleDialogStyle.None) == ModalResultEnum.MrOK;
        }
    }
}
