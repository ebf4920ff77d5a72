/*
 * Lets an add-on update a profile card, given a scenario type and untyped data.
 */
using JalvoVan.Std.Web.UI.WebControls.ProfileCard;

namespace JalvoVan.Std.Web.External
{
  public interface IAddOnUpdateProfileCardInternal
  {
    void UpdateProfileCard( ScenarioType type, object data );
  }
}
