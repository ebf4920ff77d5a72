/*
 * Implements DoEvents by calling Application.DoEvents, so callers behind the interface let Windows
 * Forms process pending messages.
 */
using System.Windows.Forms;
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom.UI
{
    public class ApplicationMessagesProcessor : IApplicationMessagesProcessor
    {
        #region Implementation of IApplicationMessagesProcessor

        public void DoEvents()
        {
            Application.DoEvents();
        }

        #endregion
    }
}
