/*
 * Chooses per-column text and background colors for detail view rows and returns Color.Empty where
 * no override applies.
 */
using System.Drawing;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class DetailViewNodePainterLogic : IDetailViewNodePainterLogic
    {
        public const string ValueColumn = "tlcValue";

        public Color GetForeColorForColumn(string columnName, bool isReadOnly, bool isFocused, bool isRowSelected)
        {
            // A selected row without focus gets white text in every column, which takes precedence
            // over gray. For example, a read-only value cell in such a row is white.
            if (isRowSelected && !isFocused)
            {
                return Color.White;
            }
            // columnName must not be null, since Equals is called on it.
            if (isReadOnly && columnName.Equals(ValueColumn))
            {
                return Color.Gray;
            }
            return Color.Empty;
        }

        public Color GetBackgroundColorForColumn(string columnName, bool isReadOnly, bool isRowSelected)
        {
            return Color.Empty;
        }
    }
}
