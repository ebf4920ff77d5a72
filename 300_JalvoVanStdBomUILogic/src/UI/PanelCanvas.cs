using System.Windows.Forms;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.UI
{
    /// <summary>A panel that shows the controls (views) put on it; a control fills it when asked.</summary>
    public class PanelCanvas : ICanvas
    {
        private readonly Control panel;

        public PanelCanvas(Control panel)
        {
            this.panel = panel;
        }

        public void AddControl(IControl control)
        {
            panel.Controls.Add((Control)control);
        }
    }
}
