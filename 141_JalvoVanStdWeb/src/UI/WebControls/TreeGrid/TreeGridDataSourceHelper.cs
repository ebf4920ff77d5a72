/*
 * Builds a tree grid's data source: a RelationSet over an initially empty DataSet, both created
 * lazily and cached. Callers then register simple, outer-join and parent-link-child relations,
 * either as ordinary relations or as root relations. The constructor hands the set to the grid at
 * once, so relations added afterwards land in the same set the grid holds.
 */
using System.Data;
using JalvoVan.Std.Foundation.Data.Relation;

namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	public class TreeGridDataSourceHelper
	{
		public TreeGridDataSourceHelper(TreeGrid targetTreeGrid)
		{
			dataSource = null;
			dataSet = null;
			this.targetTreeGrid = targetTreeGrid;
			// Reading DataSource here creates both the DataSet and the RelationSet, so the grid
			// and later Add calls share one instance.
			this.targetTreeGrid.DataSource = DataSource;
		}

		private TreeGrid targetTreeGrid;
		private object dataSource;
		private object dataSet;

		private object DataSet
		{
			get
			{
				if (dataSet == null)
				{
					dataSet = CreateDataSet();
				}
				return dataSet;
			}
		}

		private object DataSource
		{
			get
			{
				if (dataSource == null)
				{
					dataSource = CreateDataSource();
				}
				return dataSource;
			}
		}

		/// <summary>
		/// Create the data source.
		/// </summary>
		private object CreateDataSource()
		{
			IRelationSet relationSet = new RelationSet();
			relationSet.DataSource = DataSet;
			return relationSet;
		}

		/// <summary>
		/// Create a data set.
		/// </summary>
		private object CreateDataSet()
		{
			return new DataSet();
		}

		/// <summary>
		/// Create a root simple relasion for the given table.
		/// </summary>
		/// <param name="table">
		/// The table. If table is null a new dummy table is created
		/// </param>
		private ISingleLevelRelation AddRootSimpleRelation(DataTable table, string id)
		{
			ISingleLevelRelation relation = CreateSimpleRelation(table, id);
			((IRelationSet)DataSource).RootRelations.Add(relation);
			return relation;
		}

		private ISingleLevelRelation CreateSimpleRelation(DataTable table, string id)
		{
			// The public simple-relation methods always pass null, so each such call adds another
			// dummy table to the shared DataSet. That table's first column becomes the identity
			// column.
			if (table == null)
			{
				table = System.Web.UI.Design.DesignTimeData.CreateDummyDataTable();
				((DataSet)DataSet).Tables.Add(table);
			}
			// The dataSet field is read directly here; it is already set because the constructor
			// read DataSource, which reads DataSet.
			return new SimpleRelation(dataSet, new DataColumn[] { table.Columns[0] }, id, table);
		}

		private ISingleLevelRelation AddSimpleRelation(DataTable table, string id)
		{
			ISingleLevelRelation relation = CreateSimpleRelation(table, id);
			((IRelationSet)DataSource).Relations.Add(relation);
			return relation;
		}

		public ISingleLevelRelation AddSimpleRelation(string id)
		{
			return AddSimpleRelation(null, id);
		}

		public ISingleLevelRelation AddRootSimpleRelation(string id)
		{
			return AddRootSimpleRelation(null, id);
		}



		public IHierarchicalRelation AddHierarchicalRelation(
			ISingleLevelRelation parentRelation, 
			ISingleLevelRelation linkRelation, 
			ISingleLevelRelation childRelation,
			string id,
			DataColumn[] parentLinkKeyColumns,
			DataColumn[] linkChildKeyColumns)
		{
			// The parent and child identity columns come from those relations; only the two link
			// key arrays come from the caller.
			IHierarchicalRelation relation = new ParentLinkChildRelation(
				id,
				parentRelation, 
				linkRelation, 
				childRelation,
				parentRelation.IdentityColumns,
				parentLinkKeyColumns,
				linkChildKeyColumns,
				childRelation.IdentityColumns);
			((IRelationSet)DataSource).Relations.Add(relation);
			return relation;
		}

		public ISingleLevelRelation AddOuterJoinRelation(ISingleLevelRelation leftRelation, ISingleLevelRelation rightRelation, string id)
		{
			ISingleLevelRelation relation = new OuterJoinRelation(id, leftRelation, rightRelation, leftRelation.IdentityColumns, rightRelation.IdentityColumns);
			((IRelationSet)DataSource).Relations.Add(relation);
			return relation;
		}

		/// <summary>
		/// Puts the relation only in RootRelations, while the non-root Add methods put theirs only
		/// in Relations.
		/// </summary>
		public void AddRootRelation(IRelation relation)
		{
			((IRelationSet)DataSource).RootRelations.Add(relation);
		}
	}
}
