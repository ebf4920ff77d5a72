/*
 * Image control metadata with data members, hooks and an image URL.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface IImageInfo : IDataControlInfo, IHookableInfo
    {
        string ImageUrl { get; set; }
    }
}
