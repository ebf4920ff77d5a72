/*
 * Lists confirmation buttons, numbered 0 to 5 in the same way as ConfirmationResult.
 */
namespace JalvoVan.Std.Bom.Interfaces
{
	public enum ConfirmationMessageButton
	{
		OK = 0,
		Cancel = 1,
		Yes = 2,
		No = 3,
		YesToAll = 4,
		NoToAll = 5
	}
}
