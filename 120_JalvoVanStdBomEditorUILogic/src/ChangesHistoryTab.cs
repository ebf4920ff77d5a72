/*
 * Wraps the changes-history logic from its base class in a WinForms TabPage so the editor can host
 * it as a tab. The page is built once in the constructor, and a view control is then docked into
 * it through SetControl.
 */
using System.Windows.Forms;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class ChangesHistoryTab : BaseChangesHistoryTab, IBomEditorTab
    {
        private TabPage tabPage;

        public ChangesHistoryTab(IChangesHistoryManager changesHistoryManager,
            IChangesHistoryUILogic changesHistoryUILogic) :
            base(changesHistoryManager, changesHistoryUILogic)
        {
            // Caption and Name come from the base class, whose constructor has already run. The
            // fore color is the same dark blue-gray used by the other editor tabs.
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
        /// Each call adds one more control that fills the page; earlier controls are kept.
        /// </summary>
        public void SetControl(System.Windows.Forms.Control control)
        {
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            tabPage.Controls.Add(control);
        }
    }
}
