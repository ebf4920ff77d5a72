/*
 * An executable action with an ID and a permission check.
 */
namespace JalvoVan.Std.Bom.UI.Logic.Interfaces
{
    public interface IContextAction
    {
        string ID { get;}
        void Execute();
        bool AllowOperation();
    }
}
