using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Enterprise.Tests")]

namespace JalvoVan.Std.VC.Data
{
    /// <summary>Where the VC data layer keeps data between requests (074's Cache holds it in the ASP.NET cache).</summary>
    public interface ICache
    {
        object GetData(string key);
        void SetData(string key, object data);
        void SetData(string key, object data, DateTime expirationDate);
        object RemoveData(string key);
    }
}
