/*
 * Declares a control that can fill its parent and toggle visibility.
 */
namespace JalvoVan.Std.Bom.UI.Logic.Interfaces
{
    public interface IControl
    {
        void FillParent( );

        bool Visible { get; set; }
    }
}
