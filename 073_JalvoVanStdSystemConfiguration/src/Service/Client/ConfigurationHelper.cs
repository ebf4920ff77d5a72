namespace JalvoVan.Std.SystemConfiguration.Service.Client
{
    public interface IConfigurationHelper
    {
        IConfiguration Create(string usid, string groupId, string applicationId, string domainId, string machineId);
    }

    /// <summary>
    /// Creates configuration clients for a full identity. The configuration folder holds one file a
    /// level, so like the group and application the domain and machine select no other values.
    /// </summary>
    public class ConfigurationHelper : IConfigurationHelper
    {
        public IConfiguration Create(string usid, string groupId, string applicationId, string domainId, string machineId)
        {
            return Configuration.Create(usid, groupId, applicationId);
        }
    }
}
