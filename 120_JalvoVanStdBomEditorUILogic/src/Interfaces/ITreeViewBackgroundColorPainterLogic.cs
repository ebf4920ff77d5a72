/*
 * Saves and returns background colours per node and per node column. The column getter also takes
 * a row-selected flag, so a selected row can yield a different colour from the saved one.
 */
using JalvoVan.Std.Data.Interfaces;
using System.Drawing;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Summary description for ITreeViewBackgroundColorPainterLogic.
    /// </summary>
    public interface ITreeViewBackgroundColorPainterLogic
    {
        #region Methods
        void SaveBackgroundColorForNode(INode node, Color color);
        void SaveBackgroundColorForColumn(INode node, string columnName, Color color);

        Color GetBackgroundColorForNode(INode node);
        Color GetBackgroundColorForColumn(INode node, string columnName, bool isRowSelected);
        #endregion Methods
    }
}
