/*
 * Turns one node plus an array of display attribute definitions into a display node through a
 * single create method.
 */
using JalvoVan.Std.Bom;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;


namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Description of IDisplayNodeFactory.
	/// </summary>
	public interface IDisplayNodeFactory
	{
        #region Methods

        IDisplayNode CreateDisplayNode(INode node, IDisplayAttributeDefinition[] displayAttributeDefinitions);

        #endregion Methods
    }
}
