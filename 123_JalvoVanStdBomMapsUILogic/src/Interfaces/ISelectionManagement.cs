using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	/// <summary>
	/// This interface defines registration to events as well as multi-listener related logic.
	/// 
	/// Lets say we have classes A1 which needs to be notified about changes in Node Mappings,
	/// classes A2 which needs to be notified about changes in Node Mapping,
	/// and classes B1 which needs to be notified about changes in Mappers.
	/// 
	/// We need to define the interaction with the client code that gives an easy way to register
	/// the Nodes Mapping Listening classes as well as to register the Node Mapping Listening classes
	/// and so forth.
	/// 
	/// </summary>
	public interface ISelectionManagement
	{
        /// <summary>
        /// This method registers an INodeMappingSelectionListener class.
        /// The registration logic is responsible for keeping this link and to notify this class when there's a change in selected Node Mapping.
        /// </summary>
		void RegisterListener(INodeMappingSelectionListener selectionListener);
        /// <summary>
        /// This method registers an ILinkMappingSelectionListener class.
        /// The registration logic is responsible for keeping this link and to notify this class when there's a change in selected Link Mapping.
        /// </summary>
        void RegisterListener(ILinkMappingSelectionListener selectionListener);
        /// <summary>
        /// This method registers an IMapperSelectionListener class.
        /// The registration logic is responsible for keeping this link and to notify this class when there's a change in selected Mapper.
        /// </summary>
		void RegisterListener(IMapperSelectionListener selectionListener);
	}
}
