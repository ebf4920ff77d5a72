using System.Web.UI;
using JalvoVan.Std.VC.MetaInfo.Controls;

namespace JalvoVan.Std.VC.UI.Controls
{
	/// <summary>
	/// Defines an interface for table.
	/// Controls, which supports this interface, can set/get padding and spacing.
	/// </summary>
	public interface ITable :IControlsContainer, IControl, ICommonStyle
	{
		/// <summary> Gets or sets the cell padding.
		/// 
		/// </summary>
		int CellPadding
		{
			// Declared as a plain int, so the contract does not restrict negative values.
			get;
			set;
		}

		/// <summary> Gets or sets the cell spacing.
		/// 
		/// </summary>
		int CellSpacing
		{
			// Like CellPadding, any int is accepted at the contract level.
			get;
			set;
		}

		/// <summary> Gets or sets the horizontal alignment.
		/// 
		/// </summary>
		HorizontalAlign HorizontalAlign
		{
			get;
			set;
		}

		/// <summary> Gets an ITableRowCollection  object containing all the IRow objects in this table.
		/// 
		/// </summary>
		ITableRowCollection Rows
		{
			// Only a getter is declared; rows are changed through the returned collection, not by
			// replacing it.
			get;
		}
	}

	/// <summary>Defines an interface for table cell.
	/// Controls, which supports this interface, can set/get shared attributes of table cell.
	/// </summary>
	public interface ITableCell :IControlsContainer, IControl, ICommonStyle
	{
		/// <summary> Gets or sets the IHorizontalAlignable.HorizontalAlign  
		///
		/// </summary>
		HorizontalAlign HorizontalAlign
		{
			get;
			set;
		}

		/// <summary> Gets or sets the IVerticalAlignable.VerticalAlign  
		///
		/// </summary>
		VerticalAlign VerticalAlign
		{
			get;
			set;
		}

		/// <summary> Extends this object to cover the specified number of columns.  The default is 1.
		/// 
		/// </summary>
		int ColumnSpan
		{
			// Documented default is 1, so a cell not extended covers exactly one column.
			get;
			set;
		}

		/// <summary> Extends this object to cover the specified number of rows.  The default is 1.
		/// 
		/// </summary>
		int RowSpan
		{
			// Documented default is 1; a larger value makes the cell occupy rows below it in the
			// same column.
			get;
			set;
		}



	}

	/// <summary>Implemented in the controls returned by <see cref = "ITable.Rows"/>
	/// </summary>
	public interface ITableRow :IControlsContainer, IControl, ICommonStyle
	{
		/// <summary>Gets or sets the horizontal alignment of the IHorizontalAlignable.  
		/// </summary>
		HorizontalAlign HorizontalAlign
		{
			get;
			set;
		}

		/// <summary>Gets or sets the vertical alignment of the IRowOwner.  
		/// </summary>
		VerticalAlign VerticalAlign
		{
			get;
			set;
		}


		/// <summary> Gets an ITableCellCollection object containing all the Cells in this row.
		/// 
		/// </summary>
		ITableCellCollection Cells
		{
			// Cells are edited through this collection; unlike the row collection it has no AddAt
			// or RemoveAt.
			get;
		}
	}

	/// <summary> This interface represents a collection of Rows.
	/// 
	/// </summary>
	public interface ITableRowCollection
	{
		/// <summary> This method adds a IRow to the end of this collection.
		/// 
		/// </summary>
		/// <param name="row">the IRow to add.
		/// 
		/// </param>
		void Add(ITableRow row);
		
		/// <summary> This method adds a IRow at a index specified.
		/// 
		/// </summary>
		/// <param name="row">the IRow to add.
		/// 
		/// </param>
		/// <param name="index">the index.
		/// 
		/// </param>
		void AddAt(int index, ITableRow row);
		
		/// <summary> This method removes the given IRow from this collection.
		/// 
		/// </summary>
		/// <param name="row">the IRow to remove.
		/// 
		/// </param>
		void Remove(ITableRow row);
		
		/// <summary> This method removes the IRow at a given index from this collection.
		/// 
		/// </summary>
		/// <param name="index">the given index.
		/// 
		/// </param>
		void RemoveAt(int index);
		
		/// <summary> this method removes all the Rows from this collection.
		/// 
		/// </summary>
		void Clear();
		
		/// <summary> This method returns the IRow at the given index.
		/// 
		/// </summary>
		/// <param name="index">the index of the IRow to return.
		/// 
		/// </param>
		/// <returns>the IRow (or null if there is no row at the given index).
		/// 
		/// </returns>
		ITableRow this[int index]{get; set;}

		/// <summary> This property returns the number of rows in the collection.
		/// 
		/// </summary>
		int Count{get;}
	}

	/// <summary> This interface represents a collection of Cells.
	/// 
	/// </summary>
	public interface ITableCellCollection
	{
		/// <summary> This method adds a ITableCell to the end of this collection.
		/// 
		/// </summary>
		/// <param name="cell">the ITableCell to add.
		/// 
		/// </param>
		void Add(ITableCell cell);
		
		/// <summary> This method removes the given ITableCell from this collection.
		/// 
		/// </summary>
		/// <param name="cell">the ITableCell to remove.
		/// 
		/// </param>
		void Remove(ITableCell cell);
		
		
		/// <summary> this method removes all the Cells from this collection.
		/// 
		/// </summary>
		void Clear();
		
		/// <summary> This method returns the ITableCell at the given index.
		/// 
		/// </summary>
		/// <param name="index">the index of the ITableCell to return.
		/// 
		/// </param>
		/// <returns>the ITableCell (or null if there is no ITableCell at the given index).
		/// 
		/// </returns>
		ITableCell this[int index]{get;}

		/// <summary> This property returns the number of cells in the collection.
		/// 
		/// </summary>
		int Count{get;}
	}
}
