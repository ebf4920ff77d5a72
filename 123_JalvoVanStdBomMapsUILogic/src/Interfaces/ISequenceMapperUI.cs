/*
 * List view of sequence mappers. Entries are added one display node at a time or cleared all at
 * once, one can be marked selected, and selection and deletion are raised as events.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public interface ISequenceMapperUI
	{
		event SelectedMapperChangedEventHandler OnSelectedSequenceMapperChanged;
		event SequenceMapperDeletedEventHandler OnSequenceMapperDeleted;		

		void AddSequenceMapper(IMapperDisplayNode mapperDisplayNode);
        void ClearSequenceMappers();
		void SetSelectedSequenceMapper(IMapperDisplayNode mapperDisplayNode);
	}
}
