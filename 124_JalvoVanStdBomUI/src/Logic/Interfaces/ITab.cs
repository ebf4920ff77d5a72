/*
 * A named tab that can be shown or hidden, with normal and pressed icons.
 */
namespace JalvoVan.Std.Bom.UI.Logic.Interfaces
{
    public interface ITab
    {
        string Name { get; }
        bool Visible { get; }
        void Show(); 
        void Hide();
        IIcon Icon { get; }
        IIcon IconPress { get; }
    }
}
