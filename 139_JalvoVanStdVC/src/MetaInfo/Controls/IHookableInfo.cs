/*
 * Metadata that carries a collection of hooks.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface IHookableInfo
    {
        IHookInfoCollection Hooks { get; }
    }
}
