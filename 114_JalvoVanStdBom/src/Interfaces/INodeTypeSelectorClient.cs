using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces
{
	/// <summary>
	/// Summary description for NodeTypeSelectorClient.
	/// </summary>
	public interface INodeTypeSelectorClient
	{
		/// <summary>
		/// A derived class triggers a new retrieval when this is called.
		/// </summary>
		void SelectNodeType(INodeType nodeType);
	}
}
