/*
 * Starts the create-new-mapper flow through its single Open method.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface ICreateNewMapperEditorUILogic
    {
        void Open();
    }
}
