/*
 * Where an application tab goes: at the start or at the end.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public enum ApplicationTabPosition
    {
        Start,
        End
    }
}
