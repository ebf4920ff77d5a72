/*
 * Yes-or-no check of whether an attribute definition is supported.
 */
namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface IAttributeMappingQualifier
    {
        bool IsSupported(global::JalvoVan.Std.Data.Interfaces.IAttributeDefinition attributeDefinition);
    }
}
