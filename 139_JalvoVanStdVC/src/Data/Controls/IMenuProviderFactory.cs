/*
 * Creates an IMenuProvider from one string argument; internal to this assembly.
 */
namespace JalvoVan.Std.VC.Data.Controls
{
    internal interface IMenuProviderFactory
    {
        IMenuProvider CreateMenuProvider(string data);
    }

}
