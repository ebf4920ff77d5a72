/*
 * Collects client-side script fragments for a modal dialog's click, enter, exit and change events
 * and attaches them to its controls. The Add methods append each fragment to one of four string
 * fields, skipping any fragment already contained in that field. Register later hands each
 * non-empty field, with the shared controls list, to the base class's three-argument
 * AddToOnClickEvent. The change script is gated on a client-side modalDialogValueChanged flag, and
 * a statement resetting that flag is registered last, so fragments added after Register are never
 * attached.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using JalvoVan.Std.SessionManagement;

using JalvoVan.Std.Security;
using JalvoVan.Std.Web.UI.WebControls;
using JalvoVan.Std.Foundation;

namespace JalvoVan.Std.Web.ClientSide
{
	public class ModalDialogEvents: Events
	{
		#region Consts
		private const String	OnExitFunctionKey = "MadalDialog_OnExitFunctionKey";
		#endregion

		#region Members
		protected ModalDialog	modalDialog;
        /// <summary>
        /// Each script starts empty, and Register skips any script that is still empty, so an event
        /// with no fragments attaches nothing.
        /// </summary>
        private String			onClickEventScript = String.Empty;
        private String			onEnterEventScript = String.Empty;
        private String			onExitEventScript  = String.Empty;
        private String			onChangeEventScript = String.Empty;
		#endregion

		#region Constructor
		public ModalDialogEvents(Page page,  ModalDialog modalDialog, ArrayList controls,
			ClientSideSupport parentClientSideSupport): 
				base(page, parentClientSideSupport)
		{
			this.controls	  = controls;
			this.modalDialog  = modalDialog;
		}
		#endregion

        #region Methods
        internal void Register()
        {
            if (onClickEventScript != String.Empty)
            {
                AddToOnClickEvent(controls, onClickEventScript, false);
            }

            if (onEnterEventScript != String.Empty)
            {
                AddToOnClickEvent(controls, onEnterEventScript, false);
            }

            if (onExitEventScript != String.Empty)
            {
                AddToOnClickEvent(controls, onExitEventScript, true);
            }

            if (onChangeEventScript != String.Empty)
            {
                // Overwrites the stored change script with its guarded form so its fragments run
                // only when the client flag is true; a second Register call would wrap the already
                // wrapped text again.
                onChangeEventScript = "if (modalDialogValueChanged==true){" + onChangeEventScript + "}";
                AddToOnClickEvent(controls, onChangeEventScript, true);
            }

            // Added on every Register, even when no fragments exist, and after the guarded change
            // script.
            AddToOnClickEvent(controls, "modalDialogValueChanged=false;", true);
        }

        public override void AddToOnClickEvent(string scriptName)
        {
            // This is a substring test: with "f();g();" stored, adding "g();" or just "g" is
            // skipped. Fragments are joined with no separator, so each must end its own statement.
            if (onClickEventScript.IndexOf(scriptName) == -1)
            {
                onClickEventScript += scriptName;
            }
        }

        public override void AddToOnEnterEvent(string scriptName)
        {
            if (onEnterEventScript.IndexOf(scriptName) == -1)
            {
                onEnterEventScript += scriptName;
            }
        }


        public override void AddToOnExitEvent(string scriptName)
        {
            if (onExitEventScript.IndexOf(scriptName) == -1)
            {
                onExitEventScript += scriptName;
            }
        }

        /// <summary>
        /// Add javascript statement to the script that executes when the value changes.
        /// If it is in modal dialog or edit box with dialog mode, this script is executed after 
        /// the modal dialog is closed.
        /// </summary>
        /// <parameter name="scriptName">Name of script function to call on change </parameter>
        public override void AddToOnChangeEvent(String scriptName)
        {
            if (onChangeEventScript.IndexOf(scriptName) == -1)
            {
                onChangeEventScript += scriptName;
            }
        }
        #endregion
    }
}
