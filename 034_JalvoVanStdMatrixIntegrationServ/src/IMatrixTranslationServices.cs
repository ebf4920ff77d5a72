/*
 * Only a contract: it pairs class and attribute names with schema attributes, and it turns matrix
 * search patterns for name, owner, revision and attribute values into JalvoVan patterns.
 */
using JalvoVan.Std.MatrixIntegration.SchemaMappings;

namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter
{
	/// <summary>
	/// Translates class names, attribute names and search patterns from the matrix schema into the
	/// JalvoVan schema.
	/// </summary>
	public interface IMatrixTranslationServices
	{
		ISchemaAttribute GetSchemaAttributeForMatrixAttribute(string stClassName, string matrixAttributeName);

		string[] GetBasicAttributesNames(string className);

		string[] GetNameAttributeNames(string className);

		string GetOwnerAttributeName(string className);

		string GetRevisionAttributeName(string className);

		string GetJalvoVanClassName(string matrixClassName);

		string[] GetAllMatrixClassNames();

		string GetJalvoVanPatternForName(string matrixNamePattern);

		string GetJalvoVanPatternForOwner(string matrixOwnerPattern);

		string GetJalvoVanPatternForRevision(string matrixRevisionPattern);

		/// <summary>
		/// Value patterns are the only ones that take the resolved schema attribute, so the
		/// conversion can depend on that attribute.
		/// </summary>
		string GetJalvoVanPatternForValue(ISchemaAttribute schemaAttribute, string matrixValue);
	}
}
