/*
 * Read-only command data for the Add scenario: the section, its commands, the session and the host
 * application's view parameter.
 */
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Web.External.Add
{
  public interface ICommandsData
  {
    Section Section { get; }

    ICommands Commands { get; }

    ISmSession SmSession { get; }

    string HostApplicationViewParameter { get; }
  }
}
