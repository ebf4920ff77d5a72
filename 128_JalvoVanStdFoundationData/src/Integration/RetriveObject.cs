namespace JalvoVan.Std.Foundation.Data.Integration
{
    /// <summary>
    /// Which object a mapping retrieves.
    /// </summary>
    public enum RetriveObject
    {
        None,
        Object,
        Revision
    }
}
