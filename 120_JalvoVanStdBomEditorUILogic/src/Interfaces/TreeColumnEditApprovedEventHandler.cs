/*
 * Handler receiving why a tree column edit ended and the edited value as object.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void TreeColumnEditApprovedEventHandler(EditEndedByEnum editEndedReason, object editValue);
}
