/*
 * General options UI contract. The logic sets the three item colours and the expand level. The UI
 * reports each change through its own event.
 */
using System.Drawing;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IGeneralOptionsUI.
	/// </summary>
	public interface IGeneralOptionsUI
	{
        #region Events

        event AddedItemColorChangedEventHandler OnAddedItemColorChanged;
        event ModifiedItemColorChangedEventHandler OnModifiedItemColorChanged;
        event ReplacedItemColorChangedEventHandler OnReplacedItemColorChanged;
		event ExpandLevelChangedEventHandler OnExpandLevelChanged;
		#endregion Events

		#region Methods

		void SetColorForAddedItem(Color color);
        void SetColorForModifiedItem(Color color);
        void SetColorForReplacedItem(Color color);
		/// <summary>
		/// The expand level is a plain int here, while the general options hold an ExpandLevel
		/// value, so a conversion sits between the two.
		/// </summary>
		void SetExpandLevel(int newExpandLevel);
		#endregion Methods
	}
}
