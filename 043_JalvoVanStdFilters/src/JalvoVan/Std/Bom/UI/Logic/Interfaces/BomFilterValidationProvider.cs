/*
 * Declares a callback that takes a validity flag, and an interface that exposes it as the
 * OnValidation event.
 */
namespace JalvoVan.Std.Bom.UI.Logic.Interfaces
{
    /// <summary>
    /// Validation eventhandler
    /// </summary>
    public delegate void BomFilterValidationEventHandler(bool isValid);

    public interface IFilterValidationProvider
    {
        event BomFilterValidationEventHandler OnValidation;
    }
}
