/*
 * Add-node action identified by its own command string; all behaviour comes from
 * BaseAddNodeAction, which gets every constructor argument unchanged.
 */
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
	public class QbeAddAction : BaseAddNodeAction
	{
		private const string QBEAddCommand = "stdDirectBOMAddFromQBE";

		public QbeAddAction(ISelectionManager selectionManager, INodesSelector nodesSelector
			, ITopologyManagement topologyManagement,  global::JalvoVan.Std.Data.Interfaces.IBaseLinkNodeType hierLinkNodeType)
			: base(selectionManager, nodesSelector, topologyManagement,hierLinkNodeType)
		{}

		/// <summary>
		/// Static so the command identifier can be read without building the action.
		/// </summary>
		public static string GetActionID()
		{
			return QBEAddCommand;
		}
		public override string ID
		{
			get { return GetActionID(); }
		}
	}
}
