/*
 * Combines the editable and replace-part option contracts, adding a parameterless Refresh method.
 */
using JalvoVan.Std.Data.Interfaces;


namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IEditableReplacePartOptions : IEditable, IReplacePartOptions
	{
        #region Methods

        void Refresh();

        #endregion Methods
    }
}
