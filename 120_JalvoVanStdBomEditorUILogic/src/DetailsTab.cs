/*
 * Presents the detail view logic from its base class, which works from node management, selection
 * and detail view UI logic, as a WinForms tab page. It starts with the inherited visible flag
 * cleared, and the view control is docked in later through SetControl.
 */
using System.Windows.Forms;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class DetailsTab : BaseDetailsTab, IBomEditorTab
    {
        /// <summary>
        /// Readonly here, unlike in the other tabs, so the page cannot be replaced after
        /// construction.
        /// </summary>
        private readonly TabPage tabPage;

        public DetailsTab(
            INodeManagement nodeManagement,
            ISelectionManager selectionManager,
            IDetailViewUILogic detailViewUILogic)
            : base(nodeManagement, selectionManager, detailViewUILogic)
        {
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
                return this.tabPage;
            }
        }

        /// <summary>
        /// Fills the page with the control; each call adds one more control.
        /// </summary>
        public void SetControl(System.Windows.Forms.Control control)
        {
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            tabPage.Controls.Add(control);
        }
    }
}
