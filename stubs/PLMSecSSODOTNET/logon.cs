// Stand-in for PLMSecSSODOTNET.dll, the ASP.NET logon page of the single sign-on service that
// 002's Logon.aspx loads. The sign-in service is not rebuilt: no credentials are accepted, every
// logon is answered as failed (401).
using System.Web;

namespace com.quavanex.plmsecssodotnet
{
	public class logon : System.Web.UI.Page
	{
		public static void authenticate(HttpRequest iRequest, HttpResponse iResponse)
		{
			string user = iRequest.Params["user"];
			System.Console.WriteLine("PLMSecSSO: logon of [" + user + "] failed: no sign-in service");
			iResponse.StatusCode = 401;
			iResponse.ContentType = "text/html";
			iResponse.Write("<html><body><h1>Logon failed</h1><p>" + HttpUtility.HtmlEncode(user ?? "") + " could not be authenticated.</p></body></html>");
		}
	}
}
