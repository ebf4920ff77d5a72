/*
 * Redirects every request to the URL MailtoHelper caches for the request path; it keeps no state,
 * so IsReusable returns true.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace JalvoVan.Std.Applications.CommunityWorkspace.Mail
{
	public class HttpHandler : IHttpHandler
	{

        public bool IsReusable
		{
			get
			{
				return true;
			}
		}
		
		public void ProcessRequest(HttpContext context)
		{
			context.Response.Redirect(MailtoHelper.GetUrlFromCache(context.Request.Path));
		}
	}
}
