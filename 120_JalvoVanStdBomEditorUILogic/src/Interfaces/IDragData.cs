/*
 * Describes dragged content as an array of nodes plus an enum value that classifies the drag.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public interface IDragData
    {
        #region Properties

        INode[] Data { get; }
        DragDataTypeEnum DragDataType { get; }

        #endregion Properties
    }
}
