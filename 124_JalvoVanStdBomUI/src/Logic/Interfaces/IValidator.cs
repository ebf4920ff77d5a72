/*
 * Anything that can validate itself and return the result as a bool.
 */
namespace JalvoVan.Std.Bom.UI.Logic.Interfaces
{
    public interface IValidator
    {
        bool Validate();
    }
}
