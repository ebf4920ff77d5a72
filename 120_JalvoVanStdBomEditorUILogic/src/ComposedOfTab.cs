/*
 * Hosts the composed-of links logic from its base class in a WinForms TabPage and starts with the
 * inherited visible flag cleared. A view control is docked into the page later through SetControl.
 */
using System.Windows.Forms;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class ComposedOfTab : BaseComposedOfTab, IBomEditorTab, ISelectionManagerListener, IRefreshable
    {
        private TabPage tabPage;

        public ComposedOfTab(ILinksViewLogic linksViewLogic) :
            base(linksViewLogic)
        {
            // Cleared before the page is built; ChangesHistoryTab leaves this flag as its base
            // sets it.
            visible = false;
            tabPage = new TabPage(this.Caption);
            tabPage.Name = this.Name;
            tabPage.BackColor = System.Drawing.SystemColors.Control;
            tabPage.ForeColor = System.Drawing.Color.FromArgb(58, 58, 101);
        }

        public TabPage TabPage
        {
            get
            {
                return tabPage;
            }
        }

        /// <summary>
        /// Docks the control to fill the page; repeated calls stack controls rather than replacing
        /// them.
        /// </summary>
        public void SetControl(System.Windows.Forms.Control control)
        {
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            tabPage.Controls.Add(control);
        }
    }
}
