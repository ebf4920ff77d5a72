using System;
using JalvoVan.Std.Bom.Exceptions;

namespace JalvoVan.Std.Bom.Interfaces
{
	public interface IBomMessageDisplayer
	{
		void DisplayError(BomMessage messageId, params object[] arguments);
		void DisplayError(String message);
		/// <summary>
		/// Buttons and results share numeric values (Yes=2, YesToAll=4), so they can map
		/// across by value.
		/// </summary>
		ConfirmationResult Confirm(BomMessage confirmationMessage, ConfirmationMessageButton[] buttons, params object[] arguments);
	}
}
