/*
 * Declares a factory that builds an IProfileCardControlsDisplay from the IProfileCardDataInfo
 * describing a profile card.
 */
using JalvoVan.Std.VC.Data.Controls;
using JalvoVan.Std.VC.UI.Controls.ProfileCard.ControlsDisplay;

namespace JalvoVan.Std.VC.UI.Controls.ProfileCard.ControlsDisplay
{
	internal interface IProfileCardControlsDisplayFactory
	{
		IProfileCardControlsDisplay CreateControlsDisplay(IProfileCardDataInfo profileCardDataInfo);
	}
}
