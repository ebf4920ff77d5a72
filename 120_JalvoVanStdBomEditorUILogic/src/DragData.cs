/*
 * Carries the nodes being dragged together with a drag type, and compares instances by those two
 * values.
 */
using System;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class DragData : IDragData
    {
        private DragDataTypeEnum dragDataType;
        private INode[] data;

        public DragData(INode[] data, DragDataTypeEnum dragDataType)
        {
            this.data = data;
            this.dragDataType = dragDataType;
        }

        public INode[] Data
        {
            get { return data; }
        }

        public DragDataTypeEnum DragDataType
        {
            get { return dragDataType; }
        }

        public override int GetHashCode()
        {
            // The hash combines the enum hash with the array's reference hash, so it agrees with
            // Equals, which also compares the array by reference.
            return dragDataType.GetHashCode() + 29*(data != null ? data.GetHashCode() : 0);
        }

        public override bool Equals(Object obj)
        {
            if (this == obj)
            {
                return true;
            }

            DragData compared = obj as DragData;

            if (compared == null)
            {
                return false;
            }

            if (!Object.Equals(dragDataType, compared.dragDataType))
            {
                return false;
            }

            // Object.Equals on arrays is reference equality, so two instances holding the same
            // nodes in separate arrays are not equal.
            if (!Object.Equals(data, compared.data))
            {
                return false;
            }

            return true;
        }
    }
}
