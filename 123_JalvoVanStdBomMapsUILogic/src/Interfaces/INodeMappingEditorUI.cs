/*
 * Editor view that is filled with source and target node type names and then opened. It reports
 * type choices through integer-index events and raises separate apply and cancel events.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public interface INodeMappingEditorUI
	{
		event SelectedNodeTypeChangedEventHandler OnSelectedSourceNodeTypeChanged;
		event SelectedNodeTypeChangedEventHandler OnSelectedTargetNodeTypeChanged;
		event ApplyChangesEventHandler OnApplyChanges;
		event CancelChangesEventHandler OnCancelChanges;
		
		void SetSourceNodeTypes(string[] nodeTypesNames);
		void SetTargetNodeTypes(string[] nodeTypesNames);
		void Open();
		bool IsEditorOpened();
	}
}
