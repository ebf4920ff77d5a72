using JalvoVan.Std.Constants;
using JalvoVan.Std.ErrorHandling;
using JalvoVan.Std.Foundation.Data.Queries;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.Interop.JalvoVan.SmartQueryHelper;
using JalvoVan.Std.SystemConfiguration;

namespace JalvoVan.Std.Foundation.Data.Queries
{
	/// <summary>
	/// Interface for ComplexLinkInfo
	/// </summary>
	public interface IComplexLinkInfo : ILinkInfo
	{
		/// <summary>
		/// The class to which the target belongs. 
		/// </summary>
		/// <remarks>
		/// By default it is the same as the link's target class.
		/// It can be different when the second target class has ability to have sub classes, hence the sub super class relations
		/// can be modified by the user.
		/// </remarks>
		ISmClasses SmSecondClasses{get;}
	}
}
