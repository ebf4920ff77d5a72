/*
 * Event data for a tree grid update command: carries the edited cells alongside the node, column
 * info, relation and depth kept by TreeGridCommandEventArgs.
 */
using JalvoVan.Std.Web.UI.WebControls.TreeGrid.ColumnInfo;
using JalvoVan.Std.Foundation.Data.Relation;

namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	public class TreeGridUpdateCommandEventArgs: TreeGridCommandEventArgs
	{
		private EditedCells _editedCells;

		public TreeGridUpdateCommandEventArgs(Node  node, ColumnInfoCollection columnInfoCollection,IRelation relation,int depth, EditedCells editedCells) : base(node, columnInfoCollection, relation,depth)
		{
			this._editedCells = editedCells;
		}

		public EditedCells EditedCells
		{
			get
			{
				return _editedCells;
			}
		}
	}
}
