/*
 * Links the general options UI to an IGeneralOptions object. SetOptions takes the object and
 * pushes its three colors and expand level into the UI, and each UI change event then writes the
 * new value straight back onto that same object.
 */
using System.Drawing;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic;

namespace JalvoVan.Std.Bom.Editor.UI.Logic {
	public class GeneralOptionsUILogic : IGeneralOptionsUILogic {
		private IGeneralOptionsUI generalOptionsUI;
		private IGeneralOptions generalOptions;

		/// <summary>
		/// The handlers subscribed here write to generalOptions, which stays null until SetOptions
		/// runs, so SetOptions must come before the UI raises any change event.
		/// </summary>
		public GeneralOptionsUILogic(IGeneralOptionsUI generalOptionsUI) {
			this.generalOptionsUI = generalOptionsUI;
			this.generalOptionsUI.OnAddedItemColorChanged += GeneralOptionsUI_OnAddedItemColorChanging;
			this.generalOptionsUI.OnModifiedItemColorChanged += GeneralOptionsUI_OnModifiedItemColorChanging;
			this.generalOptionsUI.OnReplacedItemColorChanged += GeneralOptionsUI_OnReplacedItemColorChanging;
			this.generalOptionsUI.OnExpandLevelChanged += generalOptionsUI_OnExpandLevelChanged;
		}

		public void SetOptions(IGeneralOptions options) {
			generalOptions = options;
			generalOptionsUI.SetColorForAddedItem(generalOptions.AddedItemColor);
			generalOptionsUI.SetColorForModifiedItem(generalOptions.ModifiedItemColor);
			generalOptionsUI.SetColorForReplacedItem(generalOptions.ReplacedItemColor);
			generalOptionsUI.SetExpandLevel(generalOptions.NodeExpandLevel.Value);
		}

		private void GeneralOptionsUI_OnAddedItemColorChanging(Color newColor)
		{
			generalOptions.AddedItemColor = newColor;
		}

		private void GeneralOptionsUI_OnModifiedItemColorChanging(Color newColor)
		{
			generalOptions.ModifiedItemColor = newColor;
		}

		private void GeneralOptionsUI_OnReplacedItemColorChanging(Color newColor)
		{
			generalOptions.ReplacedItemColor = newColor;
		}


		void generalOptionsUI_OnExpandLevelChanged(int expandLevel)
		{
			// The int from the UI is wrapped in a new ExpandLevel instead of altering the existing
			// one.
			generalOptions.NodeExpandLevel = new ExpandLevel(expandLevel);
		}
	}
}
