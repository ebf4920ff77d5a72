/*
 * Tab kinds with fixed numeric values; NotSet is zero and therefore the default.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    internal enum TabType
    {
        NotSet = 0,
        External = 1,
        Custom = 2,
        User = 3,
        DB = 4
    }
}
