/*
 * Styling callback for one tree cell, described by its node, column name and state flags.
 */
using System.Drawing;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Subscribers change bold text and colors through the ref arguments, and with several
	/// subscribers each one sees the earlier changes.
	/// </summary>
	public delegate void NodeColorEventHandler(
                ITreeViewNode treeViewNode,
                string columnName,
                bool isReadOnly,
                bool isSelected,
                bool isFocused,
                bool isTreeColumn,
                ref bool setAsBold,
                ref Color foreColor,
                ref Color backgroundColor);
}
