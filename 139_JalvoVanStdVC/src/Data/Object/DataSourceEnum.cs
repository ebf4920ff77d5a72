/*
 * Internal enum fixing three values explicitly at 0, 1 and 2; SuperClassId is the default.
 */
namespace JalvoVan.Std.VC.Data.Object
{
	enum DataSourceEnum
	{
		SuperClassId = 0,
		ProductId = 1,
		ProductView = 2
	}
}
