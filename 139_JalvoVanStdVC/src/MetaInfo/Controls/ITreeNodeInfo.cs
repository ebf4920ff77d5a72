/*
 * Tree node metadata that pairs a label with a collection of image metadata.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface ITreeNodeInfo
    {
        ILabelInfo LabelInfo { get; }
        IImageInfoCollection ImagesInfo { get; }
    }
}
