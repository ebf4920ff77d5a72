/*
 * Runs a PLM query once and serves its record list as DataSets, either one page at a time or
 * whole. A caller fills AttributesToRetrieve, LinkAttributesToRetrieve and SortAttributes, then
 * calls Execute, which adds them to the query definition, runs the query and resets the paging
 * counters. GetCurrentPage, MoveToNextPage, MoveToPage and FetchAll must come after Execute, since
 * result stays null until then. Every DataSet is built by ToDataSet from the record list, and the
 * list's headers become its columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Foundation.Data.DataSource
{
	/// <summary>
	/// The result of a PLM multi-link query (roles: the source, LinkAlias the links, TargetAlias
	/// the linked objects) served page by page as DataSets whose columns are "alias.ATTRIBUTE".
	/// Execute runs the query with the attributes to retrieve and the sort attributes.
	/// </summary>
	public class PagedDataSource : IPagedDataSource
	{
		private readonly ISmQuery query;
		private readonly string[] targetSuperClassNames;
		/// <summary>
		/// Only the values are read here: each is an array of attribute names, all selected on the
		/// target alias, and the class id keys play no part.
		/// </summary>
		private readonly ClassAttributesDictionary attributesToRetrieve = new ClassAttributesDictionary();
		private readonly StringCollection linkAttributesToRetrieve = new StringCollection();
		private readonly SortAttributeCollection sortAttributes = new SortAttributeCollection();
		/// <summary>
		/// Holds "role.attribute" keys already added to the query's select, such as "S.NAME". They
		/// are kept across Execute calls, so running Execute again selects nothing twice.
		/// </summary>
		private readonly List<string> selected = new List<string>();
		private SmRecordList result;
		private int pageSize = 10;
		private int currentPageIndex;
		private int fetchedPageCount;
		private int fetchedResultCount;
		private bool isFetchedAll;
		private string linkAlias = "L";
		private string targetAlias = "S";

		public PagedDataSource(ISmQuery query, string[] targetSuperClassNames)
		{
			this.query = query;
			this.targetSuperClassNames = targetSuperClassNames;
		}

		public int FetchedResultCount { get { return fetchedResultCount; } }
		public ClassAttributesDictionary AttributesToRetrieve { get { return attributesToRetrieve; } }
		public StringCollection LinkAttributesToRetrieve { get { return linkAttributesToRetrieve; } }
		public bool IsFetchedAll { get { return isFetchedAll; } }
		public int CurrentPageIndex { get { return currentPageIndex; } }
		public SortAttributeCollection SortAttributes { get { return sortAttributes; } }
		public string[] TargetSuperClassNames { get { return targetSuperClassNames; } }
		public bool CanSort { get { return true; } }
		public int FetchedPageCount { get { return fetchedPageCount; } }

		public int PageSize
		{
			get { return pageSize; }
			set { pageSize = value; }
		}

		public string LinkAlias
		{
			get { return linkAlias; }
			set { linkAlias = value; }
		}

		public string TargetAlias
		{
			get { return targetAlias; }
			set { targetAlias = value; }
		}

		public void Execute()
		{
			ISmQueryDefinition definition = query.QueryDefinition;
			foreach (string[] attributes in attributesToRetrieve.Values)
				foreach (string attribute in attributes)
					Select(definition, attribute, targetAlias);
			foreach (string attribute in linkAttributesToRetrieve)
				Select(definition, attribute, linkAlias);
			for (int i = 0; i < sortAttributes.Count; i++)
			{
				DictionaryEntry sort = sortAttributes[i];
				// Each sort key takes the next order-by position, so with two entries already
				// present the new one gets position 3.
				definition.OrderBy.Add((string)sort.Key, definition.OrderBy.Count + 1,
					(SortDirectionEnum)sort.Value == SortDirectionEnum.Descending ? OrderByTypeEnum.sortatDESCENDING : OrderByTypeEnum.SM_ORDERBY_ASC, targetAlias);
			}
			query.Run();
			result = query.QueryResult;
			// Counters from an earlier run are dropped here, so paging starts again at page 0.
			currentPageIndex = 0;
			fetchedPageCount = 0;
			fetchedResultCount = 0;
			isFetchedAll = false;
		}

		public DataSet FetchAll()
		{
			DataSet dataSet = ToDataSet(0, result.RecordCount);
			fetchedPageCount = 0;
			isFetchedAll = true;
			return dataSet;
		}

		public DataSet GetCurrentPage()
		{
			// Once everything has been handed out, further calls return a DataSet with columns but
			// no rows.
			if (isFetchedAll)
				return ToDataSet(0, 0);
			// Example: with 25 records, page size 10 and page 2, first is 20 and count is min(10,
			// 5) = 5, and 30 >= 25 marks all as fetched. A page past the end gets count 0 through
			// Math.Max.
			int first = currentPageIndex * pageSize;
			DataSet dataSet = ToDataSet(first, Math.Min(pageSize, Math.Max(0, result.RecordCount - first)));
			fetchedPageCount++;
			isFetchedAll = first + pageSize >= result.RecordCount;
			return dataSet;
		}

		public void MoveToNextPage()
		{
			// No upper bound is checked here, because GetCurrentPage handles a page past the end.
			currentPageIndex++;
		}

		public void MoveToPage(int pageIndex)
		{
			currentPageIndex = pageIndex;
		}

		/// <summary>Each attribute is added to the query's select once.</summary>
		private void Select(ISmQueryDefinition definition, string attribute, string role)
		{
			if (selected.Contains(role + "." + attribute))
				return;
			selected.Add(role + "." + attribute);
			definition.Select.Add(attribute, role);
		}

		private DataSet ToDataSet(int first, int count)
		{
			DataTable table = new DataTable();
			for (int i = 0; i < result.HeaderCount; i++)
				table.Columns.Add(result.Headers.ItemByIndex(i).Name, typeof(object));
			for (int row = first; row < first + count; row++)
			{
				DataRow dataRow = table.NewRow();
				foreach (DataColumn column in table.Columns)
					dataRow[column] = result.get_Value(column.ColumnName, row) ?? DBNull.Value;
				table.Rows.Add(dataRow);
			}
			// Holds the row count of the latest fetch only, not a running total.
			fetchedResultCount = count;
			DataSet dataSet = new DataSet();
			dataSet.Tables.Add(table);
			return dataSet;
		}
	}
}
