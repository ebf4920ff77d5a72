/*
 * Defines a view contract that receives a single validity flag.
 */
namespace JalvoVan.Std.Bom.Copy.UI.Logic.Interface
{
    public interface ICopyValidationUI
    {
        void SetValid(bool newState);
    }
}
