/*
 * Profile card source whose GetData returns an untyped object, alongside card info.
 */
namespace JalvoVan.Std.VC.Data.Controls
{
	public interface IProfileCardDataSource
	{
		object GetData();
		IProfileCardDataInfo ProfileCardDataInfo { get; }
	}
}
