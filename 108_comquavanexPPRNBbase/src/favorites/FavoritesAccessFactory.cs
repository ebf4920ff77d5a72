namespace com.quavanex.PPRNBbase.favorites
{
    /// <summary>
    /// DEPRECATED CLASS!!!
    /// This is no longer used since the PowerPlant Browser is now using V5
    /// Favorites Architecture through V4Compatibility keeping only XML files
    /// as supported format for favorites storage.
    /// </summary>
    public class FavoritesAccessFactory
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public FavoritesAccessFactory()
        {
        }
    }
}
