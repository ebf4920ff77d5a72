/*
 * Builds one detail-view node from an array of nodes plus an array of display attribute
 * definitions, through a single factory method.
 */
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IDetailViewNodeFactory.
	/// </summary>
	public interface IDetailViewNodeFactory
	{
        #region Methods

        IDetailViewNode GetDetailViewNode(INode[] nodes, IDisplayAttributeDefinition[] defintions);

        #endregion Methods
    }
}
