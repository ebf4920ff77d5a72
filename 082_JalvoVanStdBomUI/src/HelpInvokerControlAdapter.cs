/*
 * Routes a control's help request to an IHelpInvoker, passing the fixed context number given to
 * the constructor.
 */
using System.Windows.Forms;
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom.UI
{
    public class HelpInvokerControlAdapter
    {
        private IHelpInvoker helpInvoker;
        private int helpContext;

        public HelpInvokerControlAdapter(IHelpInvoker helpInvoker, Control control, int helpContext)
        {
            this.helpInvoker = helpInvoker;
            this.helpContext = helpContext;
            control.HelpRequested += HelpRequested;
        }

        private void HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            helpInvoker.InvokeHelp(helpContext);
            // Marking the request handled stops it from bubbling up to the parent controls'
            // HelpRequested handlers.
            hlpevent.Handled = true;
        }
    }
}
