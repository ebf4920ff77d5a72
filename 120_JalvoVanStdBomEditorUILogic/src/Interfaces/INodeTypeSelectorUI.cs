/*
 * Node type selector UI. It takes node type names as strings plus the current one, and it raises
 * an event when the type changes.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface INodeTypeSelectorUI
	{
        #region Methods

        void SetNodeTypeList(string[] nodeTypes);
        void SetCurrentNodeType(string currentNodeType);
        #endregion Methods

        #region Events

        event NodeTypeChangedEventHandler OnNodeTypeChanged;
        #endregion Events 
    }
}
