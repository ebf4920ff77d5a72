namespace JalvoVan.Std.Bom.Interfaces
{
    /// <summary>
    /// Stores preference values by key (056's SmConfigStore keeps them in the system configuration).
    /// </summary>
    public interface IPersistencyStore
    {
        void Store(string key, object value);
        object Restore(string key);
    }

    /// <summary>Keys of the preferences the BOM views keep in the persistency store.</summary>
    public static class PersistencyConstants
    {
        public const string BOMTreeViewKeyPrefix = "BOMTreeView";
        public const string BOMComposedOfKeyPrefix = "BOMComposedOf";
        public const string AddedItemColorKey = "AddedItemColor";
        public const string ModifiedItemColorKey = "ModifiedItemColor";
        public const string ReplacedItemColorKey = "ReplacedItemColor";
        public const string ExpandLevelKey = "ExpandLevel";
        public const string DefaultReplacePartOptionKey = "DefaultReplacePartOption";
    }
}
