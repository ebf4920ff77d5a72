/*
 * Holds three public, unvalidated references (a copy screen form, a class mechanism and a target
 * class) in one plain object.
 */
namespace JalvoVan.Std.Applications.Bom.Copy
{
	using System.Runtime.InteropServices;
	using JalvoVan.Std.Bom.UI;
	using JalvoVan.Std.Bom.UI.Implementation;
	using JalvoVan.Std.Interop.JalvoVan.SmApplic;

	/// <summary>
	/// Keeps this public class hidden from COM clients.
	/// </summary>
	[ComVisible(false)]
    public class ApplicationsContext
    {
        public MainCopyScreenForm mainCopyScreenForm;

        public ISmClassMechanism partMechanism;

        public ISmClass targetSmClass;
    }
}
