namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{    
	/// <summary>
	/// Implemented by classes that must react when the selected sequence mapper changes.
	/// </summary>
	public interface ISequenceMapperSelectionChangeListner
	{
        /// <summary>
        /// The handler that is called when the selected sequence mapper changes
        /// </summary>
		SelectedSequenceMapperChangedEventHandler Listener { get; }
	}
}
