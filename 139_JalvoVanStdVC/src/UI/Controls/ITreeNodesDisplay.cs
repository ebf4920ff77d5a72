using JalvoVan.Std.VC.MetaInfo.Controls;
using JalvoVan.Std.VC.Data.Object;

namespace JalvoVan.Std.VC.UI.Controls
{
	/// <summary>
	/// Defines the display settings of the relation tree's nodes.
	/// </summary>
	public interface ITreeNodesDisplay
	{
		/// <summary> Gets the Display Related node info of node with the given ID
		/// 
		/// </summary>
		/// <param name="nodeId">
		/// </param>
		ITreeNodeInfo GetDisplayNodeInfo(string nodeId);
		/// <summary>
		/// Gets the display data convertor of the tree nodes.
		/// </summary>
		IDisplayDataConvertor DisplayDataConvertor
		{
			// Read-only; supplies the converter applied to node data before display.
			get;
		}
		/// <summary> Gets the definition of the object table of objects that appearing in the tree.
		/// 
		/// </summary>
		ITableDefinition TableDefinition
		{
			// Describes the object table of every object shown in the tree.
			get;
		}
	}
}
