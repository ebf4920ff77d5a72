using com.quavanex.catjdialog;
using com.quavanex.PPRNBJdialog.dialog;

namespace com.quavanex.PPRNBJdialog.portal
{
	/// <summary>
	/// The PPR Navigator's home page, command ENOVIA3dcom (PPRQuickOpenServlet's default home page):
	/// an LCA portal with its banner (Header), the search starter (Starter0) and the work area.
	/// </summary>
	public class HomePortal : LCAPortal
	{
		public HomePortal(CATDialog iParent, string iName) : base(iParent, iName)
		{
			new CATLabel(this, "Header").setTitle(getTitle());
			new SearchCommand(this, "Starter0");
		}
	}
}
