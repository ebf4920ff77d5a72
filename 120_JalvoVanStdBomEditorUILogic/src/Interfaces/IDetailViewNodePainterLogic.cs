/*
 * Chooses detail-view cell colours by column name, with foreground and background looked up
 * separately.
 */
using System.Drawing;
using JalvoVan.Std.Bom.UI.Logic;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IDetailViewNodePainterLogic.
	/// </summary>
	public interface IDetailViewNodePainterLogic
	{
        #region Methods

        Color GetForeColorForColumn(string columnName, bool isReadOnly, bool isFocused, bool isRowSelected);
        /// <summary>
        /// Unlike the foreground lookup, this one takes no focus flag, so the background colour
        /// cannot vary with focus.
        /// </summary>
        Color GetBackgroundColorForColumn(string columnName, bool isReadOnly, bool isRowSelected);

        #endregion Methods
    }
}
