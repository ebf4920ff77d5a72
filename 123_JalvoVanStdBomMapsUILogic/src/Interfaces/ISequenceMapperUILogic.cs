/*
 * Takes the sequence mappers to show and raises a delete event. It also inherits a
 * selection-change handler property.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public interface ISequenceMapperUILogic : ISequenceMapperSelectionChangeListner
	{
        event DeleteSequenceMapperEventHandler OnDeleteSequenceMapper;
		
		void SetMappers(ISequenceMapper[] mappers);
	}
}
