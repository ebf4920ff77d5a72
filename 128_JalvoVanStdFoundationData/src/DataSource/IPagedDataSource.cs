using System;
using System.Collections.Specialized;
using System.Data;
using JalvoVan.Std.Foundation.Data.Queries;

namespace JalvoVan.Std.Foundation.Data.DataSource
{
	/// <summary>
	/// Interface for IPagedDataSource
	/// </summary>
	public interface IPagedDataSource
	{
	/// <summary>
	/// How many rows are retrieven after last FetchAll/GetCurrentPage (or after construction)
	/// </summary>
	int FetchedResultCount { get; }
	/// <summary>
	/// Gets all result in a single DataSet without any span by paging limitations.
	/// FetchedPageCount property is reset and IsFetchedAll property is true
	/// </summary>
	/// <returns>The entire result set as a DataSet</returns>
	DataSet FetchAll();
	/// <summary>
	/// Attributes to be retrieved in the query. Empty collection means return all attributes
	/// </summary>
	ClassAttributesDictionary AttributesToRetrieve { get; }
	/// <summary>
	/// Attributes of the links to be retrieved in the query. Empty collection means return all attributes
	/// </summary>
	StringCollection LinkAttributesToRetrieve { get; }
	/// <summary>
	/// True if all pages are fetched
	/// </summary>
	bool IsFetchedAll { get; }
	/// <summary>
	/// Get the current page of records.
	/// If all pages where already fetched this method returns an empty DataSet
	/// </summary>
	/// <returns>A DataSet</returns>
	DataSet GetCurrentPage();
	/// <summary>
	/// Number of records per page
	/// </summary>
	int PageSize { get; set; }
	/// <summary>
	/// Move to next page
	/// </summary>
	void MoveToNextPage();
	/// <summary>
	/// Move to a specific page
	/// </summary>
	/// <param name="pageIndex">Index of the required page</param>
	void MoveToPage(int pageIndex);
	/// <summary>
	/// Index of current page
	/// </summary>
	int CurrentPageIndex { get; }
	/// <summary>
	/// The attributes on which the result is sorted
	/// </summary>
	SortAttributeCollection SortAttributes { get; }
	/// <summary>
	/// The facage of each target
	/// </summary>
	string[] TargetSuperClassNames { get; }
	/// <summary>
	/// Executes the query. 
	/// </summary>
	void Execute();
	/// <summary>
	/// The alias of the link class
	/// </summary>
	string LinkAlias { get; set; }
	/// <summary>
	/// The alias of the Target class
	/// </summary>
	string TargetAlias { get; set; }
	/// <summary>
	/// Returns true if the paged data source can accept sort command and do the sorting
	/// </summary>
	bool CanSort { get; }
	/// <summary>
	/// Gets the number of fetched pages
	/// </summary>
	int FetchedPageCount { get; }
	}
}
