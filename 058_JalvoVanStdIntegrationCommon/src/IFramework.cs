/*
 * Exposes the framework's service provider as IServices.
 */
namespace JalvoVan.Std.Integration.Common
{
    public interface IFramework
    {
        IServices ServiceProvider { get; }
    }
}
