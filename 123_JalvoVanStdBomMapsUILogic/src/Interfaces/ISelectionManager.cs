using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	/// <summary>
	/// Holds the current node mapping, link mapping and mapper selection and raises an event when
	/// any of them changes.
	/// </summary>
	public interface ISelectionManager
	{
        /// <summary>
        /// This event is raised when a Node Mapping is selected.
        /// </summary>
		event NodeMappingSelectionChangedEventHandler OnSelectionChanged;
        /// <summary>
        /// This event is raised when a Link Mapping is selected.
        /// </summary>
        event LinkMappingSelectionChangedEventHandler OnSelectedLinkMappingChanged;
        /// <summary>
        /// This event is raised when a Mapper is selected.
        /// </summary>
        event MapperSelectionChangedEventHandler OnSelectedMapperChanged;
        /// <summary>
        /// This event is raised to clear all selection.
        /// </summary>
		event ClearSelectionEventHandler OnClearSelection;

        /// <summary>
        /// This method selects a Node Mapping.
        /// </summary>
		void SetSelection(INodeMapping nodeMapping);
        /// <summary>
        /// This method sets a Mapper Selection.
        /// </summary>
		void SetMapperSelection(IMapper mapper);
        /// <summary>
        /// This method sets a Link Mapping Selection.
        /// </summary>
		void SetLinkMappingSelection(INodeMapping nodeMapping, INodeMapping linkMapping);

        /// <summary>
        /// This method gets the currently selected Node Mapping.
        /// </summary>
		INodeMapping GetSelection();
        /// <summary>
        /// This method gets the currently selected Link Mapping.
        /// </summary>
        INodeMapping GetSelectedLinkMapping();
		/// <summary>
		/// Gets the currently selected mapper.
		/// </summary>
		IMapper GetSelectedMapper();             

        /// <summary>
        /// This method clears the selection.
        /// </summary>
		void Clear();
	}
}
