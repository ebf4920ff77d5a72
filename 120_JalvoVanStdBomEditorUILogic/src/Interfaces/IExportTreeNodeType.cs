/*
 * Export node type made up of a name plus a collection of attribute definitions.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IExportTreeNodeType
	{
        #region Properties

        string Name
        {
            get;
        }

        IExportAttributeDefinitionsCollection AttributeDefinitions
        {
            get;
        }

        #endregion Properties
    }
}
