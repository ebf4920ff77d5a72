/*
 * Summary view painter logic with the full background-colour contract for nodes and columns, plus
 * a call that saves a background colour for a node's quantity column.
 */
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using System.Drawing;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Summary description for ISummaryViewNodePainterLogic.
    /// </summary>
    public interface ISummaryViewNodePainterLogic : ITreeViewBackgroundColorPainterLogic
    {
        #region Methods

        void SaveBackgroundColorForQuantityColumn(INode node, Color color);
        #endregion Methods
    }
}
