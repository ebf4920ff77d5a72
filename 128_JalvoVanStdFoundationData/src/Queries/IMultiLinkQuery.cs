using JalvoVan.Std.Constants;
using JalvoVan.Std.ErrorHandling;
using JalvoVan.Std.Foundation.Data.Queries;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.Interop.JalvoVan.SmartQueryHelper;
using JalvoVan.Std.SystemConfiguration;
using JalvoVan.Std.Foundation.Data.DataSource;

namespace JalvoVan.Std.Foundation.Data.Queries
{
	/// <summary>
	/// Interface for MultiLinkQuery
	/// </summary>
	public interface IMultiLinkQuery : IQuery
	{
		/// <summary>
		/// The select section which determines the result attributes
		/// </summary>
		ISelectSection SelectSection {get;}
		/// <summary>
		/// The sort section
		/// </summary>
		IOrderBySection OrderBySection {get;}
		/// <summary>
		/// Collection of link info objects
		/// </summary>
		LinkInfoCollection LinksCollection {get;}
		/// <summary>
		/// Property FirstClassAlias
		/// </summary>
		string FirstClassAlias {get;set;}
		/// <summary>
		/// Property FirstClassId
		/// </summary>
		short FirstClassId {get;set;}
		/// <summary>
		/// Property FirstClassObjectId
		/// </summary>
		int FirstClassObjectId {get;set;}
		/// <summary>
		/// Property SecondClassAlias
		/// </summary>
		string SecondClassAlias {get;set;}
		/// <summary>
		/// Property LinkClassAlias
		/// </summary>
		string LinkClassAlias {get;set;}
	}
}
