/*
 * Declares layout suspend and resume calls and a store-preferences event.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IBomEditorLayout
	{
		event StorePreferencesEventHandler OnStorePreferences;

		void SuspendLayout();
		void ResumeLayout();        
	}
}
