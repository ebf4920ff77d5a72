using JalvoVan.Std.Common.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces
{
	/// <summary>The date format and unit effectivity pattern the BOM tools show and read.</summary>
	public interface IBomFormats : IFormats
	{
	}
}
