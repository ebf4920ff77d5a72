/*
 * Keeps view state in the current HTTP session under the given name, so entries belong to one user
 * and end with that session. Both methods need session state to be available.
 */
using System.Web;
using System.Web.SessionState;

namespace JalvoVan.Std.Applications.WebEditor.Providers.ViewState
{
	/// <summary>
	/// Summary description for ViewStateProviderSession.
	/// </summary>
	public class ViewStateProviderSession : ViewStateProviderBase
	{
		public override void SavePageState(string name, object viewState)
		{
            HttpSessionState Session = HttpContext.Current.Session;

			Session[name] = viewState;
		}

		public override object LoadPageState(string name)
		{
            HttpSessionState Session = HttpContext.Current.Session;

			return Session[name];
		}

	}
}
