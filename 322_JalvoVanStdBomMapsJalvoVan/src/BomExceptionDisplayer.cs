/*
 * Adapts the BOM library's exception displayer to the PLM client. The constructor wraps the
 * translator and the GUI handler in a private MessageDisplayer and hands it to the base class.
 * Errors given as a message id are translated with their arguments before they are shown, while
 * plain strings are shown as they are. Confirm turns the requested buttons into a Windows Forms
 * button set and maps the dialog result back.
 */
using System;
using System.Windows.Forms;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.ErrorHandling.UI;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Bom.JalvoVan
{
    /// <summary>
    /// The BOM exception displayer of the PLM client's programs: messages translated by the NLS
    /// errors translator and shown by the messages GUI handler.
    /// </summary>
    public class BomExceptionDisplayer : global::JalvoVan.Std.Bom.BomExceptionDisplayer
    {
        public BomExceptionDisplayer(ISmSession smSession, IBomNlsErrorsTranslator errorsTranslator, IMessagesGUIHandler messagesGUIHandler)
            : base(new MessageDisplayer(errorsTranslator, messagesGUIHandler))
        {
        }

        private class MessageDisplayer : IBomMessageDisplayer
        {
            private readonly IBomNlsErrorsTranslator translator;
            private readonly IMessagesGUIHandler handler;

            public MessageDisplayer(IBomNlsErrorsTranslator translator, IMessagesGUIHandler handler)
            {
                this.translator = translator;
                this.handler = handler;
            }

            public void DisplayError(BomMessage messageId, params object[] arguments) { handler.DisplayError(translator.Translate(messageId, arguments)); }

            public void DisplayError(string message) { handler.DisplayError(message); }

            public ConfirmationResult Confirm(BomMessage confirmationMessage, ConfirmationMessageButton[] buttons, params object[] arguments)
            {
                // Only the presence of Yes and Cancel picks the set, and No comes implicitly with
                // Yes: {Yes, No} gives YesNo, {Cancel} alone gives OKCancel, and neither gives OK.
                bool yes = Array.IndexOf(buttons, ConfirmationMessageButton.Yes) >= 0, cancel = Array.IndexOf(buttons, ConfirmationMessageButton.Cancel) >= 0;
                MessageBoxButtons boxButtons = yes ? (cancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo) : (cancel ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK);
                switch (handler.Confirm(translator.Translate(confirmationMessage, arguments), boxButtons))
                {
                    case DialogResult.Yes: return ConfirmationResult.Yes;
                    case DialogResult.No: return ConfirmationResult.No;
                    case DialogResult.OK: return ConfirmationResult.OK;
                }
                // Cancel, and any other dialog result such as Abort, becomes Cancel.
                return ConfirmationResult.Cancel;
            }
        }
    }
}
