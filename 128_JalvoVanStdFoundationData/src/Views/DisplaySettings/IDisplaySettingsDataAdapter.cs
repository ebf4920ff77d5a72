using System.Drawing;
using JalvoVan.Std.Constants;
using JalvoVan.Std.Foundation.Data.Relation;
using JalvoVan.Std.Foundation.Data.Views.Navigation;

namespace JalvoVan.Std.Foundation.Data.Views.DisplaySettings
{
	/// <summary>
	/// Interface for DisplaySettingsDataAdapter
	/// </summary>
	public interface IDisplaySettingsDataAdapter
	{
		/// <summary>
		/// Gets color from data source
		/// </summary>
		/// <param name="linkTypeGroup">The link type group. JalvoVan Type, Classic Type etc</param>
		/// <param name="direction">The direction of the link inside the multi-link relation</param>
		/// <returns>The link's display color</returns>
		Color GetLinkColor(LinkTypeGroupEnum linkTypeGroup, Direction direction);

		/// <summary>
		/// GetLinkColor
		/// </summary>
		/// <param name="linkTypeGroup"></param>
		/// <param name="direction"></param>
		/// <param name="publicSettings"></param>
		/// <returns></returns>
		Color GetLinkColor(LinkTypeGroupEnum linkTypeGroup, Direction direction, bool publicSettings);

		/// <summary>
		/// Sets color in data source
		/// </summary>
		/// <param name="linkTypeGroup">The link type group. JalvoVan Type, Classic Type etc</param>
		/// <param name="direction">The direction of the link inside the multi-link relation</param>
		/// <param name="color">Color object to set</param>
		void SetLinkColor(LinkTypeGroupEnum linkTypeGroup, Direction direction, Color color);

		/// <summary>
		/// Indicates whether public color is to be set
		/// </summary>
		/// <param name="linkTypeGroup">The link type group. JalvoVan Type, Classic Type etc</param>
		/// <param name="direction">The direction of the link inside the multi-link relation</param>
		/// <param name="color">Color object to set</param>
		/// <param name="publicSettings">true if public color is to be set</param>
		void SetLinkColor(LinkTypeGroupEnum linkTypeGroup, Direction direction, Color color, bool publicSettings);

		/// <summary>
		/// Deletes color in data source
		/// </summary>
		/// <param name="linkTypeGroup">The link type group</param>
		/// <param name="direction">The direction of the link inside the multi-link relation</param>
		/// <param name="overrideLevel">System/Personal/Custom colors levels</param>
		void DeleteColor(LinkTypeGroupEnum linkTypeGroup, Direction direction, OverrideLevel overrideLevel);
	}
}
