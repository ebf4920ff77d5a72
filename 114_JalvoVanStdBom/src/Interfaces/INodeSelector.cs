using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces
{
	/// <summary>
	/// Summary description for INodeSelector.
	/// </summary>
	public interface INodeSelector
	{
		/// <summary>
		/// The host's chosen node.
		/// </summary>
		INode GetNode();
	}
}
