/*
 * Read-only profile card view data: an editable view, the card itself, the session and the host
 * view parameter, with no section.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Web.UI.WebControls.ProfileCard;

namespace JalvoVan.Std.Web.External.ProfileCard
{
  public interface IViewData
  {
    IView View { get; }

    IProfileCard ProfileCard { get; }

    ISmSession SmSession { get; }

    string HostApplicationViewParameter { get; }
  }
}
