/*
 * Metadata for an editable, hookable list control that exposes its item collection.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface IListControlInfo : IEditableControlInfo, IHookableInfo
    {
        ListItemCollection Items { get; }
    }
}
