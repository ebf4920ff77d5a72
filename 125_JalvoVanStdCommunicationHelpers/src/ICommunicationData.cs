/*
 * Common contract for connection details, exposing only a read-only service address.
 */
namespace JalvoVan.Std.Communication.Helpers

{
    public interface ICommunicationData
	{
		string Url { get; }
	}
}
