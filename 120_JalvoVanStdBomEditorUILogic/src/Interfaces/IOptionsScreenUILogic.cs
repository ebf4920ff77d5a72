/*
 * Options screen logic that receives editable general and replace-part options; Activate takes a
 * flag for showing the screen modal or modeless.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IOptionsScreenUILogic.
	/// </summary>
	public interface IOptionsScreenUILogic
	{
        #region Methods

		void Activate(bool showModal);
		void SetGeneralOptions(IEditableGeneralOptions generalOptions);
		void SetReplacePartOptions(IEditableReplacePartOptions replacePartOptions);
		#endregion Methods
	}
}
