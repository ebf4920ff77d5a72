using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan.Interfaces;
using JalvoVan.Std.Filters.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Bom.JalvoVan
{
	/// <summary>Whose saved filter is read: the class's, or the class's in one product view.</summary>
	public enum FilterTypeEnum
	{
		SuperClass,
		ProductView
	}

	/// <summary>
	/// A filter the user saved in the PLM configuration ("$User\Tree Filter-$SuperClassId[-$ProductId-$ProductView]\..."):
	/// GetValue(nodeType, product, view) picks the key set and its values ($SuperClassId, $ProductId,
	/// $ProductView), then the subclass reads its keys.
	/// </summary>
	public abstract class BaseFilterPreserve : IFilterPreserve
	{
		protected readonly IFilterDefinitionFactory filterDefinitionFactory;
		protected string[] dataSource;
		protected readonly IBomFormats formats;
		protected readonly SmConfig smConfig;
		protected FilterTypeEnum filterType;

		protected BaseFilterPreserve(IFilterDefinitionFactory filterDefinitionFactory, string[] dataSource, IBomFormats formats, SmConfig smConfig)
		{
			this.filterDefinitionFactory = filterDefinitionFactory;
			this.dataSource = dataSource;
			this.formats = formats;
			this.smConfig = smConfig;
			filterType = dataSource != null && dataSource.Length > 1 ? FilterTypeEnum.ProductView : FilterTypeEnum.SuperClass;
		}

		/// <summary>As DateFilterPreserve: the product view's key set when the view has an id, else the class's.</summary>
		public IFilterDefinition GetValue(INodeType sourceNodeType, IProduct product, IProductView productView)
		{
			string superClassId = ((IJalvoVanNodeType)sourceNodeType).SmClass.ClassId.ToString();
			if (productView != null && productView.ID != int.MinValue)
			{
				filterType = FilterTypeEnum.ProductView;
				dataSource = new[] { superClassId, product.ID.ToString(), productView.ID.ToString() };
			}
			else
			{
				filterType = FilterTypeEnum.SuperClass;
				dataSource = new[] { superClassId };
			}
			return GetValue();
		}

		public abstract IFilterDefinition GetValue();
	}
}
