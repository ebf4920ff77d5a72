/*
 * Describes the export tree schema as the collection of node types plus one link type.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IExportTreeSchemaProvider
	{
        #region Properties

        IExportTreeNodeTypesCollection TreeNodeTypes
        {
            get;
        }

        IExportTreeLinkType TreeLinkType
        {
            get;
        }
        #endregion Properties 
	}
}
