/*
 * Contracts for validating a filter definition and reporting its validity. A handler receives a
 * boolean, and a provider raises an event that carries it.
 */
namespace JalvoVan.Std.Filters.Interfaces
{
    public delegate void BomFilterValidationEventHandler(bool isValid);

	public interface IValidationHandler
	{
        void SetValid(bool isValid);
	}

	public interface IFilterValidator
	{
		void SetFilter(IFilterDefinition filterDefinition);
		bool Validate();
	}

	public interface IFilterValidationProvider
	{
		event BomFilterValidationEventHandler OnValidation;
	}
}
