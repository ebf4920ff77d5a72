namespace JalvoVan.Std.SystemConfiguration.Service.Client
{
  /// <summary>
  /// The type of the cache element
  /// </summary>
  internal enum CacheType
  {
    /// <summary>
    /// The type is unknown
    /// </summary>
    Unknown,

    /// <summary>
    /// The type can be a Schema
    /// </summary>
    Schema,

    /// <summary>
    /// The type can be configuration data
    /// </summary>
    Data
  }
}
