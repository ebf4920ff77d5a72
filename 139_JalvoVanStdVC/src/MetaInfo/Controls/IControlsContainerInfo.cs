/*
 * Control metadata that also holds the metadata of its child controls.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface IControlsContainerInfo : IControlInfo
    {
        IControlInfoCollection Controls { get; }
    }
}
