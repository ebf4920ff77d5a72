/*
 * Read-only Search command data: the section, its commands, the session and the host view
 * parameter, with no selection or filter.
 */
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Web.External.Search
{
  public interface ICommandsData
  {
    Section Section { get; }

    ICommands Commands { get; }

    ISmSession SmSession { get; }

    string HostApplicationViewParameter { get; }
  }
}
