/*
 * Presents the topology changes history as an editor tab. The constructor builds a TabPage
 * captioned and named from the base class, and SetControl places the content inside it.
 */
using System.Windows.Forms;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using System.Drawing;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class TopologyChangesHistoryTab : BaseTopologyChangesHistoryTab, IBomEditorTab
    {
        private TabPage tabPage;

        public TopologyChangesHistoryTab(IChangesHistoryManager changesHistoryManager, ITopologyChangesHistoryUILogic topologyChangesHistoryUILogic)
            : base(changesHistoryManager, topologyChangesHistoryUILogic)
        {
            tabPage = new TabPage(this.Caption);
            tabPage.Name = this.Name;
            tabPage.BackColor = SystemColors.Control;
            tabPage.ForeColor = Color.FromArgb(58, 58, 101);
        }

        #region IBomEditorTab Members

		public TabPage TabPage
		{
			get { return tabPage as TabPage; }
		}

        /// <summary>
        /// Each call adds another control docked to fill the page, without removing earlier ones.
        /// </summary>
        public void SetControl(Control control)
        {
            control.Dock = DockStyle.Fill;
            tabPage.Controls.Add(control);
        }

		#endregion
	}
}
