using System;
using JalvoVan.Std.VC.Data;

namespace JalvoVan.Std.VC.UI.Controls
{
	/// <summary>
	/// Defines an interface for ReletiveTimeEdit control.
	/// Control is used to display/edit of relative time value.
	/// </summary>
	internal interface IRelativeTime :IEditableControl, IDataControl, IControl, ICommonStyle
	{
		/// <summary> The value stored in this control.
		/// 
		/// </summary>
		RelativeTimeData Value
		{
			// Read-only here; changes are announced through ValueChanged rather than assigned by
			// the caller.
			get;
		}

		/// <summary> Event raised when Value is changed.
		/// 
		/// </summary>
		event EventHandler ValueChanged;
	}
}
