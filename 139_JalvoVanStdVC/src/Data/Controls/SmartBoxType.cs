/*
 * Four smart box kinds, implicitly numbered 0 to 3 in declaration order.
 */
namespace JalvoVan.Std.VC.Data.Controls
{
	public enum SmartBoxType { Inbox, Sent, Completed, Deleted }
}
