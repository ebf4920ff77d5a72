/*
 * Redirects each request it handles to a URL that MailToHelper derives from the request path.
 */
namespace JalvoVan.Std.Web.Mail
{
	/// <summary>
	/// Summary description for HttpHandler.
	/// </summary>
	public class HttpHandler : System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState
	{
		#region IHttpHandler Members

		public void ProcessRequest(System.Web.HttpContext context)
		{
			MailToHelper tmpMailToHelper = new MailToHelper();
			string redirectUrl = tmpMailToHelper.GetUrl(context.Request.Path);
			context.Response.Redirect(redirectUrl);		
		}
		public bool IsReusable
		{
			get
			{
				// Reuse across requests works because the handler holds no fields.
				return true;
			}
		}

		#endregion
	}
}
