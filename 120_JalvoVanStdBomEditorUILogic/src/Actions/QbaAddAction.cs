/*
 * Add-node action identified by its own command string; all behaviour comes from
 * BaseAddNodeAction, which gets every constructor argument unchanged.
 */
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
	public class QbaAddAction : BaseAddNodeAction
	{
		private const string QBAAddCommand = "stdDirectBOMAddFromQBA";
		public QbaAddAction(ISelectionManager selectionManager, INodesSelector nodesSelector, ITopologyManagement topologyManagement,IBaseLinkNodeType hierLinkNodeType)
			: base(selectionManager, nodesSelector, topologyManagement, hierLinkNodeType)
		{}

		/// <summary>
		/// Static so the command identifier can be read without building the action.
		/// </summary>
		public static string GetActionID()
		{
			return QBAAddCommand;
		}
		public override string ID
		{
			get { return GetActionID(); }
		}
	}
}
