/*
 * Demotes the selected objects through the GUI store and refreshes the tree once the user
 * confirms. The constructor looks up, once, the id of the operation named Demote in the session
 * metadata. The OperationId override hands that id to the base class. Execute uses the base
 * class's dialog style to decide whether a dialog is shown, and passes null custom-field data.
 */
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Bom.Editor.JalvoVan.Actions
{
    public class LifecycleDemoteAction  : LifecycleBaseAction
    {

        #region Member Fields
        private short operationId;
        #endregion

        #region Constructors
        public LifecycleDemoteAction(ISmSession smSession, IActionDefinition actionDefinition, ISelectionManager selectionManager, IBomEditorLogic bomEditorLogic, ITopologyManagement bomEditorTopologyManager, IBomExceptionDisplayer bomExceptionDisplayer)
            : base(smSession, actionDefinition, selectionManager, bomEditorLogic, bomEditorTopologyManager, bomExceptionDisplayer)
        {
            // The id is resolved once here, and every Execute call reuses it.
            operationId = smSession.MetaInfo.get_SmOperationByName("Demote").Id;
        }
        #endregion
        public override void Execute()
        {
            LifeCycleDialogStyle Style = GetLifeCycleDialogStyle();
            SmRecordList CustomFieldsData = null;
            SmRecordList MultiClassCustomFieldsData = null;
            //0 - transpassed
            //1 - OK
            //2 - Cancel
            bool ShowDialog = ((Style != LifeCycleDialogStyle.None));
            // Only MrOK triggers a refresh. Any other result leaves the tree as it is.
            switch (GuiStore.Demote(SelectedObjects, CustomFieldsData, MultiClassCustomFieldsData, ShowDialog))
            {

                case ModalResultEnum.MrOK:
                    BomEditorLogic.RefreshTree();
                    break;
            }
        }

        protected override short OperationId
        {
            get { return operationId; }
        }
    }
}
