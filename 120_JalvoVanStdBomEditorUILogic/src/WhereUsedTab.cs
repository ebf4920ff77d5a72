/*
 * Where-used tab that wraps a WinForms TabPage, named and titled from the base class's Name and
 * Caption. The page shows whatever control SetControl supplies, docked to fill it.
 */
using System.Windows.Forms;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class WhereUsedTab : BaseWhereUsedTab, global::JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces.IBomEditorTab
    {
        private TabPage tabPage;
        public WhereUsedTab(global::JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces.ILinksViewLogic whereUsedLogic):base(whereUsedLogic)
        {
            // Caption and Name are read from the base class while this constructor runs.
            tabPage = new TabPage(Caption);
            tabPage.Name = Name;
            tabPage.BackColor = global::System.Drawing.SystemColors.Control;
            tabPage.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(58))))
            , ((int)(((byte)(58))))
            , ((int)(((byte)(101)))));
        }

        #region IBomEditorTab Members

        public TabPage TabPage
        {
            get { return this.tabPage; }
        }

        /// <summary>
        /// Each call adds one more control and removes none. Every added control is docked to fill
        /// the page.
        /// </summary>
        public void SetControl(Control control)
        {
            control.Dock = DockStyle.Fill;
            this.tabPage.Controls.Add(control);
        }

        #endregion
    }
}
