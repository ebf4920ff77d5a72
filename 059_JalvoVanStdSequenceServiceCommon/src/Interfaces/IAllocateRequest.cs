/*
 * Names the provider and the parameter string of an allocation request.
 */
namespace JalvoVan.Std.Sequence.Service.Common.Interfaces
{
    public interface IAllocateRequest
    {
        string ProviderName { get; set; }
        string RequestParameters { get; set; }
    }
}
