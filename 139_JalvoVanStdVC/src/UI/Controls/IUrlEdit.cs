using System;
using JalvoVan.Std.VC.MetaInfo.Controls;

namespace JalvoVan.Std.VC.UI.Controls
{
	/// <summary>
	/// Defines an interface for UrlEdit control.
	/// Control is used to display/edit of URL.
	/// </summary>
	internal interface IUrlEdit :IEditableControl, IDataControl, IControl, ICommonStyle
	{
		/// <summary> Event raised when the text is changed.
		/// 
		/// </summary>
		event EventHandler TextChanged;
		
		/// <summary> Event raised when the navigateUrl is changed.
		/// 
		/// </summary>
		event EventHandler NavigateUrlChanged;

		/// <summary> The item value to be edited.
		/// </summary>
		String Text
		{
			// Text is the value edited, separate from NavigateUrl; each raises its own change
			// event.
			get; 
			set; 
		}

		/// <summary> The URL to route to.
		/// </summary>
		String NavigateUrl
		{
			get; 
			// Changing it raises NavigateUrlChanged, not TextChanged.
			set; 
		}
	}
}
