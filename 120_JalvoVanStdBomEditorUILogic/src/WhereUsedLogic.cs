/*
 * Where-used view logic that passes node, display attribute and hidden-state calls unchanged to an
 * inner ILinksViewLogic. It adds one decision when constructed: with no product views, the UI's
 * product view panel is hidden.
 */
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class WhereUsedLogic : global::JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces.ILinksViewLogic
    {
        private readonly global::JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces.ILinksViewLogic linksViewLogic;

        #region ILinksViewLogic Members

        public void SetViewNodes(INode[] nodes)
        {
            this.linksViewLogic.SetViewNodes(nodes);
        }

        public void SetDisplayAttributes(IDisplayAttributeDefinition[] newDisplayAttributeDefinitions)
        {
            this.linksViewLogic.SetDisplayAttributes(newDisplayAttributeDefinitions);
        }

        public void ConsiderAsHidden()
        {
            this.linksViewLogic.ConsiderAsHidden();
        }

        #endregion

        public WhereUsedLogic(global::JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces.IWhereUsedUI whereUsedUI, global::JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces.ILinksViewLogic linksViewLogic, IProductView[] productViews)
        {
            this.linksViewLogic = linksViewLogic;

            // A null array and an empty array are treated alike. This class hides the panel only
            // here and never shows it again.
            if (productViews == null || productViews.Length == 0)
                whereUsedUI.HideProductViewPanel();
        }
    }
}
