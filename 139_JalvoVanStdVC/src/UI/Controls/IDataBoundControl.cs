/*
 * Control that can be told to bind its data.
 */
namespace JalvoVan.Std.VC.UI.Controls
{
    public interface IDataBoundControl : IControl
    {
        void DataBind();
    }
}
