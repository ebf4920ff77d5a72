/*
 * Returns a client object of type T built from the given connection details.
 */
namespace JalvoVan.Std.Communication.Helpers
{
    public interface IServiceCommunicationHelper
    {
        T GetService<T>(ICommunicationData info);

    }
}
