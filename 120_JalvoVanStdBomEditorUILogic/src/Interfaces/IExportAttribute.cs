/*
 * Pairs one export attribute definition with its value, which is held as an untyped object.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IExportAttribute
	{
        #region Properties

        IExportAttributeDefinition AttributeDefinition
        {
            get;
        }

        object Value
        {
            get;
        }

        #endregion Properties
    }
}
