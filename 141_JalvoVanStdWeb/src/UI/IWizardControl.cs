using System;

namespace JalvoVan.Std.Web.UI
{
	/// <summary>
	/// Summary description for IWizardControl.
	/// </summary>
	public interface IWizardControl
	{
		/// <summary>
		/// Raised when CurrentStateIndex changes, so listeners can refresh.
		/// </summary>
		event EventHandler CurrentStateChanged;
		int CurrentStateIndex { get;}
		int StateCount { get;}
	}
}
