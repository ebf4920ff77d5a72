/*
 * Declares a provider whose OnValidation event reports, as a single bool, whether validation
 * passed.
 */
namespace JalvoVan.Std.Bom.UI.Logic.Interfaces
{
    //---------------------------------------
    //IValidationProvider
    //---------------------------------------
    public delegate void BomValidationEventHandler(bool isValid);

    public interface IValidationProvider
    {
        event BomValidationEventHandler OnValidation;
    }
}
