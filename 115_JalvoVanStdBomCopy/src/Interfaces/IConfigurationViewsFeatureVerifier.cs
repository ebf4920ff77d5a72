/*
 * Decides from a source node and a mapping storage whether selecting a target configuration view
 * is allowed.
 */
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Maps.Interfaces;







namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface IConfigurationViewsFeatureVerifier
    {
        bool IsSelectTargetConfigurationViewAllowed(INode sourceObject, IMappingStorage mappingStorage);
    }
}
