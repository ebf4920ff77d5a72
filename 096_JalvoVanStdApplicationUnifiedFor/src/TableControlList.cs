namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI
{
    #region Usings

    using System;
    using System.Collections;
    using System.Windows.Forms;
    #endregion

    /// <summary>
    /// This class represents the list of the cells, but before isertion them id will 
    /// go threw to sort the cells and arrange them
    /// </summary>
    public class TableControlList : System.Collections.CollectionBase
    {
        /// <summary>
        /// Takes a snapshot of the panel's controls in row order, then column order, so controls
        /// added to the table later are not in this list.
        /// </summary>
        public TableControlList(TableLayoutPanel Table)
        {
            Control[] arr = new Control[Table.Controls.Count];
            // The controls are copied into an array because ControlCollection cannot be sorted in
            // place.
            Table.Controls.CopyTo(arr, 0);

            // Array.Sort is not stable, so controls sharing the same row and column may come out
            // in any order.
            Array.Sort(arr, new CellComparer(Table));
            // Stores the sorted controls in the collection's inner list; an empty table gives an
            // empty list.
            InnerList.AddRange(arr);
        }

        /// <summary>
        /// This class orders the controls of the table
        /// by their row and then by their column
        /// </summary>
        private class CellComparer : IComparer
        {
            /// <summary>
            /// Holds the table because row and column positions are read from the panel, not from
            /// the controls.
            /// </summary>
            public CellComparer(TableLayoutPanel table)
            {
                _table = table;
            }

            /// <summary>
            /// Compare between one cell with another, so it can 
            /// arrange them correctly, this method overide the 
            /// behaviour of sorting
            /// </summary>
            /// <param name="object1">The object1.</param>
            /// <param name="object2">The object2.</param>
            /// <returns>int</returns>
            public int Compare(object object1, object object2)
            {
                // The casts throw if an element is not a Control, so the list must hold only
                // controls.
                int rowResult = Comparer.DefaultInvariant.Compare(_table.GetRow((Control)object1), _table.GetRow((Control)object2));

                // Rows come first, so for example a control at row 0, column 3 sorts before one at
                // row 1, column 0.
                if (rowResult != 0)
                {
                    return rowResult;
                }

                // Within one row, the lower column index comes first.
                return Comparer.DefaultInvariant.Compare(_table.GetColumn((Control)object1), _table.GetColumn((Control)object2));
            }
            private TableLayoutPanel _table;
        }
    }
}
