/*
 * Wraps a find-item message box and remembers whether its "don't show this message again" box was
 * checked, with showing enabled at the start. DisplayDialog forwards the message without checking
 * that flag, and ShowThisMessageAgain reports it.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	public class FindItemMessageBoxUILogic : IFindItemMessageBoxUILogic
	{
		private readonly IFindItemMessageBoxUI findItemMessageBoxUI;
		private bool showThisMessageAgain;

		public FindItemMessageBoxUILogic(IFindItemMessageBoxUI findItemMessageBoxUI)
		{
			this.findItemMessageBoxUI = findItemMessageBoxUI;
			this.findItemMessageBoxUI.OnDontShowThisMessageAgainFlagChanged += FindItemReachedStartingPointUI_OnDontShowThisMessageAgain;
			showThisMessageAgain = true;
		}

		private void FindItemReachedStartingPointUI_OnDontShowThisMessageAgain(bool isChecked)
		{
			// A checked box means suppress, so the stored flag is the inverse.
			showThisMessageAgain = !isChecked;
		}

		public bool ShowThisMessageAgain()
		{
			return showThisMessageAgain;
		}

		public void DisplayDialog(string displayMessage)
		{
			findItemMessageBoxUI.DisplayDialog(displayMessage);
		}
	}
}
