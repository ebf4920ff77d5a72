namespace JalvoVan.Std.Web.UI.WebControls.ProfileCard
{
	/// <summary>The profile card of an object, as add-ons see it.</summary>
	public interface IProfileCard
	{
	}
}
