/*
 * A splash screen with nothing beyond showing and hiding it.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public interface ISplashScreenUI
	{		
		void Show();
		void Hide();
	}
}
