/*
 * Lists confirmation outcomes, numbered 0 to 5 in the same way as ConfirmationMessageButton.
 */
namespace JalvoVan.Std.Bom.Interfaces
{
	public enum ConfirmationResult
	{
		OK = 0,
		Cancel = 1,
		Yes = 2,
		No = 3,
		YesToAll = 4,
		NoToAll = 5
	}
}
