using System.Windows.Forms;

namespace JalvoVan.Std.ErrorHandling.UI
{
    /// <summary>Shows a program's error messages and questions to the user.</summary>
    public interface IMessagesGUIHandler
    {
        void DisplayError(string message);
        DialogResult Confirm(string message, MessageBoxButtons buttons);
    }

    /// <summary>Message boxes captioned with the program's name.</summary>
    public class MessagesGUIHandler : IMessagesGUIHandler
    {
        private readonly string caption;

        public MessagesGUIHandler(string caption) { this.caption = caption; }

        public void DisplayError(string message) { MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error); }

        public DialogResult Confirm(string message, MessageBoxButtons buttons) { return MessageBox.Show(message, caption, buttons, MessageBoxIcon.Question); }
    }
}
