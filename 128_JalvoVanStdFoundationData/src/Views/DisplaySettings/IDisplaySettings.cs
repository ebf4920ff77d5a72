using System.Drawing;
using JalvoVan.Std.Constants;
using JalvoVan.Std.Foundation.Data.Relation;
using JalvoVan.Std.Foundation.Data.Views.Navigation;

namespace JalvoVan.Std.Foundation.Data.Views.DisplaySettings
{
	/// <summary>
	/// Interface for DisplaySettings
	/// </summary>
	public interface IDisplaySettings
	{
		/// <summary>
		/// Gets the display color of a link
		/// </summary>
		/// <param name="linkTypeGroup">The link type group. JalvoVan Type, Classic Type etc.
		/// In a multi-link case the first member is taken</param>
		/// <param name="direction">The direction of the link inside the multi-link relation</param>
		/// <returns></returns>
		Color GetLinkColor(LinkTypeGroupEnum linkTypeGroup, Direction direction);

		/// <summary>
		/// Gets the display color of a link
		/// </summary>
		/// <param name="linkTypeGroup">The link type group. JalvoVan Type, Classic Type etc</param>
		/// <param name="direction">The direction of the link inside the multi-link relation</param>
		/// <param name="publicSettings">true if to read only the public settings</param>
		/// <returns></returns>
		Color GetLinkColor(LinkTypeGroupEnum linkTypeGroup, Direction direction, bool publicSettings);

		/// <summary>
		/// Sets links color
		/// </summary>
		/// <param name="linkTypeGroup">The link type group. JalvoVan Type, Classic Type etc</param>
		/// <param name="direction">The direction of the link inside the multi-link relation</param>
		/// <param name="color">Color object to set</param>
		void SetLinkColor(LinkTypeGroupEnum linkTypeGroup, Direction direction, Color color);

		/// <summary>
		/// Sets links color
		/// </summary>
		/// <param name="linkTypeGroup">The link type group. JalvoVan Type, Classic Type etc</param>
		/// <param name="direction">The direction of the link inside the multi-link relation</param>
		/// <param name="color">Color object to set</param>
		/// <param name="publicSettings">true if to set system color</param>
		void SetLinkColor(LinkTypeGroupEnum linkTypeGroup, Direction direction, Color color, bool publicSettings);

		/// <summary>
		/// Deletes the color
		/// </summary>
		/// <param name="linkTypeGroup">The link type group.</param>
		/// <param name="direction">The direction of the link inside the multi-link relation</param>
		/// <param name="overrideLevel">System/Personal/Custom colors levels</param>
		void DeleteColor(LinkTypeGroupEnum linkTypeGroup, Direction direction, OverrideLevel overrideLevel);
	}
}
