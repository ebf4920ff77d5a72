using JalvoVan.Std.Data.Interfaces;
namespace JalvoVan.Std.Bom.Interfaces
{
	/// <summary>
	/// Translates names of nodes and attributed to human readable texts
	/// </summary>
	public interface ITranslator
	{
		/// <summary>
		/// Returns the display name of an attribute as shown for the given node type.
		/// </summary>
		string GetAttributeDisplayName(IAttributeDefinition attributeDefinition , INodeType nodeType);
	}
}
