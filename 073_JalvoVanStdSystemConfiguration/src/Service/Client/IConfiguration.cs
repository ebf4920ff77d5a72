using JalvoVan.Std.SystemConfiguration.Service;

namespace JalvoVan.Std.SystemConfiguration.Service.Client
{
    /// <summary>
    /// A client's view of the configuration sets: values by set URI and key, changed in memory
    /// until SaveChanges.
    /// </summary>
    public interface IConfiguration
    {
        object this[string configurationSetUri, string key] { get; set; }
        void SaveChanges();
        void ClearUnsavedChanges();
    }

    /// <summary>
    /// Access to the single levels of a configuration set.
    /// </summary>
    public interface IRawConfiguration
    {
        void SetDataByLevel(string configurationSetUri, string key, ConfigurationOverrideLevel level, object value);
        object GetDataByMaxLevel(string configurationSetUri, string key, ConfigurationOverrideLevel maxLevel);
        string GetDynamicValue(string configurationSetUri, string itemsNodeName, string keyAttribute, string keyValue, string valueAttribute);
        void SetDynamicValue(string configurationSetUri, string itemsNodeName, string keyAttribute, string valueAttribute, string keyValue, string value);
    }
}
