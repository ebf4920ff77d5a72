/*
 * Exposes the parsed Common section: provider flags and protocol handler definitions.
 */
using JalvoVan.Std.Sequence.Service.Common.Configuration;

namespace JalvoVan.Std.Sequence.Service.Common.Interfaces
{
    public interface ICommonConfiguration
    {
        CommonConfigurationData Configuration { get; }
    }
}
