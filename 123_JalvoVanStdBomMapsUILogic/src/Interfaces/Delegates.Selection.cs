/*
 * Declares the delegate signatures that the mapping editor's UI and logic interfaces use for their
 * events and listener properties. Selection comes in two layers: some delegates pass domain
 * objects such as INodeMapping or IMapper, others pass the display nodes shown for them. Link
 * mappings are typed as INodeMapping, and each selection or deletion delegate for a link mapping
 * also passes its node mapping.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public delegate void NodeMappingSelectionChangedEventHandler(INodeMapping nodeMapping);
	/// <summary>
	/// The node mapping comes first and the link mapping second.
	/// </summary>
	public delegate void LinkMappingSelectionChangedEventHandler(INodeMapping nodeMapping, INodeMapping linkMapping);
	public delegate void MapperSelectionChangedEventHandler(IMapper mapper);

	public delegate void MappingChangedEventHandler(IEditableMapping mapping);
	public delegate void OnMapSelected(string mapName);
	public delegate void OnMapSelectedDefault(string mapName, bool isDefualt);
	public delegate void MappingStorageModifiedEventHandler(IMappingStorage mappingStorage);

	public delegate void SaveChangesEventHandler(IEditableMapping editableMapping);	

	public delegate void RefreshMappersEventHandler(IMapper[] mappers);

	public delegate void RefreshNodeMappingsEventHandler(INodeMapping[] refreshedNodeMappings);
	/// <summary>
	/// Takes only a node mapping, not the link mappings themselves.
	/// </summary>
	public delegate void RefreshLinkMappingsEventHandler(INodeMapping nodeMapping);
	
	public delegate void SelectedNodeMappingChangedEventHandler(INodeMappingDisplayNode selectedNodeMappingDisplayNode);
	/// <summary>
	/// The parameter order is reversed here: the link mapping display node comes first and the node
	/// mapping display node second.
	/// </summary>
	public delegate void SelectedLinkMappingChangedEventHandler(INodeMappingDisplayNode selectedLinkMappingDisplayNode, INodeMappingDisplayNode selectedNodeMappingDisplayNode);
	public delegate void SelectedMapperChangedEventHandler(IMapperDisplayNode selectedMapperDisplayNode);
	/// <summary>
	/// These three pass the typed mapper itself, while SelectedMapperChangedEventHandler passes a
	/// display node.
	/// </summary>
	public delegate void SelectedCopyMapperChangedEventHandler(ICopyMapper copyMapper);
	public delegate void SelectedDefaultValueMapperChangedEventHandler(IDefaultValueMapper defaultValueMapper);
	public delegate void SelectedSequenceMapperChangedEventHandler(ISequenceMapper sequenceMapper);

	public delegate void NodeMappingExpandedEventHandler(INodeMappingDisplayNode nodeMappingDisplayNode);


	public delegate void NodeMappingDeletedEventHandler(INodeMappingDisplayNode nodeMappingDisplayNode);
	public delegate void LinkMappingDeletedEventHandler(INodeMappingDisplayNode nodeMappingDisplayNode, INodeMappingDisplayNode linkMappingDisplayNode);

	public delegate void MapperDeletedEventHandler(IMapperDisplayNode selectedMapperDisplayNode);
	public delegate void SequenceMapperDeletedEventHandler(IMapperDisplayNode selectedMapperDisplayNode);

	public delegate void NodeMappingCreatedEventHandler(INodeMapping nodeMapping);
	public delegate void SequenceMapperCreatedEventHandler(ISequenceMapper mapper);

	/// <summary>
	/// Reports a choice by integer position rather than by name; INodeMappingEditorUI uses it for
	/// both source and target type lists.
	/// </summary>
	public delegate void SelectedNodeTypeChangedEventHandler(int selectedIndex);

	/// <summary>
	/// Carries an index, like the one IRelationLinkUI.SetActiveRelationLink takes alongside its
	/// list of names.
	/// </summary>
	public delegate void RelationLinkChanged(int relationLinkNameindex);
	public delegate void UiContextActionEventHandler();

	public delegate void OkClickedEventHandler();

}
