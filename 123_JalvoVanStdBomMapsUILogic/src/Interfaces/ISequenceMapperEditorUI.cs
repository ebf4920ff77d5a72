/*
 * Sequence mapper editor view that is filled with attribute and sequence names as strings, then
 * opened or cleared. Choices come back through two change events.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public interface ISequenceMapperEditorUI
	{
		event ChosenAttributeChangedEventHandler OnChosenAttributeChanged;
		event ChosenSequenceChangedEventHandler OnChosenSequenceChanged;

		void SetAttributes(string[] attributes);
		void SetSequences(string[] sequences);
		void Open();

		void ClearContent();
	}
}
