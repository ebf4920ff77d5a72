using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public delegate void NodeMappingCreationCanceledEventHandler();

	/// <summary>
	/// Logic behind the node mapping editor, reporting a created mapping or a cancel.
	/// </summary>
	public interface INodeMappingEditorUILogic
	{
		event NodeMappingCreatedEventHandler OnNodeMappingCreated;
		event NodeMappingCreationCanceledEventHandler OnNodeMappingCreationCanceled;

		//When this method is called the INodeMappingUI sets the types
		void SetNodeTypes(INodeType[] sourceNodeTypes, INodeType[] targetNodeTypes);
		//When this method is called the INodeMappingUI opens
		void Open(IEditableNodeMapping newEditableNodeMapping);

		//This method determines if the INodeMapping ui is opened
		bool IsOpened();
	}
}
