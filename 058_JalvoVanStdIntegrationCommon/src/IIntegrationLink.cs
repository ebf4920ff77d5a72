/*
 * Read-only link between two integration components, with behavior, quantity and a descending
 * flag.
 */
namespace JalvoVan.Std.Integration.Common
{
    public interface IIntegrationLink
    {
        string Behavior {get;}
        int Quantity {get;}
        bool IsDescending {get;}
        IIntegrationComponent Source {get;}
        IIntegrationComponent Target {get;}
    }
}
