/*
 * Foreground colour logic for tree cells. Nodes or columns are marked as modified, replaced or
 * added, and the colour for each category is set. The column getter combines these with selection,
 * focus and read-only state.
 */
using JalvoVan.Std.Data.Interfaces;
using System.Drawing;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Summary description for ITreeViewForeColorPainterLogic.
    /// </summary>
    public interface ITreeViewForeColorPainterLogic
    {
        #region Methods

        /// <summary>
        /// setAsBold is passed by ref, so the getter can also ask for bold text.
        /// </summary>
        Color GetForeColorForColumn(INode link, string columnName, bool isSelected, bool isFocused, bool isReadOnlyColumn, ref bool setAsBold);

        void MarkColumnAsModified(INode node, string columnName);
        void MarkNodeAsModified(INode node);

        void MarkNodeAsReplaced(INode node);
        void MarkNodeAsAdded(INode node);

        void SetColorForAddedItem(Color color);
        void SetColorForModifiedItem(Color color);
        void SetColorForReplacedItem(Color color);
        #endregion Methods
    }
}
