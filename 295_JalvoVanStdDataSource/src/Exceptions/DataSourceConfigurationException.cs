using System;

namespace JalvoVan.Std.DataSource.Exceptions
{
    /// <summary>The data sources of the system configuration are not well formed.</summary>
    public class DataSourceConfigurationException : ApplicationException
    {
        public DataSourceConfigurationException(string message) : base(message)
        {
        }
    }
}
