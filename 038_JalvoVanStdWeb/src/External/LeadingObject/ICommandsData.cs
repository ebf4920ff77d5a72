/*
 * Read-only command data for the leading-object scenario: the section, its commands, the session,
 * the host view parameter and the identifiers of the selected objects.
 */
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Web.External.LeadingObject
{
  public interface ICommandsData
  {
    Section Section { get; }

    ICommands Commands { get; }

    ISmSession SmSession { get; }

    string HostApplicationViewParameter { get; }

    ObjectIdentifierCollection SelectedObjects { get; }
  }
}
