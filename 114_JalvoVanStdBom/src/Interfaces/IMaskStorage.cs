using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces
{
	/// <summary>
	/// Summary description for IMaskStorage.
	/// </summary>
	public interface IMaskStorage
	{
		/// <summary>
		/// Input mask for an attribute.
		/// </summary>
		string GetMask( IAttributeDefinition attributeDefinition );
	}
}
