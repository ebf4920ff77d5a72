/*
 * Shows a Yes/No message dialog through the shared session and GUI store, with the current mapping
 * name as the message argument, and turns the chosen button into a ConfirmationResult via the base
 * class's GetConfirmationResult. Callers set CurrentMappingName before calling Confirm.
 */
#region using section

using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Model.JalvoVan;
using JalvoVan.Std.Constants;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using BFCOMPUB = JalvoVan.Std.Constants.BFCOMPUB;

#endregion

namespace JalvoVan.Std.Bom.Maps.JalvoVan
{
    public class JalvoVanMappingDeleteConfirmationService : BaseConfirmationService, IMappingDeleteConfirmationService
    {
        public override ConfirmationResult Confirm()
        {
            SmStrings message = JalvoVanServiceFactory.smSession.NewSmStrings();
            // If CurrentMappingName was never set, the field's null default is what gets added
            // here.
            message.Add(currentMappingName);
            ModalResultEnum modalResult;
            ISmVariantList buttonList = JalvoVanServiceFactory.smSession.NewVariantList();
            // Buttons are keyed by their index as a string, Yes at index 0 and No at index 1.
            buttonList["0"] = BFCOMPUB.TDM_MsgDlgBtn.mbYes;
            buttonList["1"] = BFCOMPUB.TDM_MsgDlgBtn.mbNo;

            modalResult = JalvoVanServiceFactory.guiStore.DisplayMessage(1, 5072, 3, 0, buttonList, message);

            return GetConfirmationResult(modalResult);
        }

        #region Fields

        /// <summary>
        /// Only written through the CurrentMappingName setter and only read by Confirm.
        /// </summary>
        private string currentMappingName = null;

        #endregion

        #region Properties
        //
        //		Defines the mapping name that will be injetced to the message text.
        //
        public string CurrentMappingName
        {
            set { currentMappingName = value; }
        }

        #endregion
    }
}
