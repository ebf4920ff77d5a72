/*
 * Opens an editable sequence mapper together with candidate attribute definitions, sequence names
 * and the target node type. It announces a created mapper by event and inherits IEditable.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public interface ISequenceMapperEditorUILogic : IEditable
	{
		event SequenceMapperCreatedEventHandler OnSequenceMapperCreated;

		void Open(IEditableSequenceMapper editableMapper, 
			IAttributeDefinition[] attributes, 
			string[] sequences, 
			INodeType targetNodeType);
	}
}
