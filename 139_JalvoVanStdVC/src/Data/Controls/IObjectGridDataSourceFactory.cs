/*
 * Creates object grid data sources from one of several inputs: a class with its objects,
 * multi-objects, a list of composite objects, or a class, link or multi-link query. Every method
 * returns IObjectGridDataSource, so callers handle each grid source through the same contract.
 */
using System.Collections.Generic;
using JalvoVan.Std.Foundation.Data.Queries;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.VC.Data.Controls
{
	public interface IObjectGridDataSourceFactory
	{
		IObjectGridDataSource CreateObjectsDataSource(ISmClass smClass, ISmObjects smObjects);

		IObjectGridDataSource CreateMultiObjectsDataSource(ISmMultiObjects smMultiObjects);

		IObjectGridDataSource CreateCompositeObjectsDataSource(IList<ISmCompositeObjects> smComposite);

		IObjectGridDataSource CreateClassQueryDataSource(IClassQuery classQuery);

		IObjectGridDataSource CreateLinkQueryDataSource(ILinkQuery linkQuery);

		IObjectGridDataSource CreateMultiLinkQueryDataSource(IMultiLinkQuery multiLinkQuery);
	}
}
