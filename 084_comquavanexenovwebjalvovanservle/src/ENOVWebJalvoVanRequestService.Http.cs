using System.IO;
using System.Net;
using System.Text;
using com.quavanex.catjsystem;

namespace com.quavanex.enovwebjalvovanservlet
{
	/// <summary>
	/// The HTTP half: a POST to the JalvoVan HTTP Request Server (setting
	/// ENOVWebJalvoVanIntegration.JalvoVanHTTP of the current session's environment) with the action
	/// and parameters in the query and the body as text. The reply is a status line (0 = done) then
	/// data lines, read by readLine.
	/// </summary>
	public partial class ENOVWebJalvoVanRequestService
	{
		public virtual int request(string iBody)
		{
			string server = new CATSetting(CATSession.getCurrentSession().getEnv(), false).getString("ENOVWebJalvoVanIntegration", "JalvoVanHTTP", null);
			if (server == null)
				throw new ENOVWebJalvoVanException("no JalvoVan HTTP Request Server set");
			StringBuilder url = new StringBuilder(server).Append(server.IndexOf('?') < 0 ? '?' : '&').Append("action=").Append(WebUtility.UrlEncode(action));
			for (java.util.Enumeration e = requestParams.keys(); e.hasMoreElements(); )
			{
				string key = (string)e.nextElement();
				url.Append('&').Append(WebUtility.UrlEncode(key)).Append('=').Append(WebUtility.UrlEncode((string)requestParams.get(key)));
			}
			try
			{
				HttpWebRequest http = (HttpWebRequest)WebRequest.Create(url.ToString());
				http.Method = "POST";
				http.ContentType = "text/plain; charset=UTF-8";
				byte[] body = Encoding.UTF8.GetBytes(iBody ?? "");
				http.ContentLength = body.Length;
				using (Stream s = http.GetRequestStream())
					s.Write(body, 0, body.Length);
				string reply;
				using (HttpWebResponse answer = (HttpWebResponse)http.GetResponse())
				using (StreamReader r = new StreamReader(answer.GetResponseStream(), Encoding.UTF8))
					reply = r.ReadToEnd();
				response = new java.io.BufferedReader(new java.io.StringReader(reply));
				int status;
				if (!int.TryParse(response.readLine(), out status))
					throw new ENOVWebJalvoVanException("bad reply from " + server);
				return status;
			}
			catch (WebException e)
			{
				throw new ENOVWebJalvoVanException(e.Message);
			}
		}

		/// <summary>The next data line of the reply, null at its end.</summary>
		public virtual string readLine()
		{
			return response == null ? null : response.readLine();
		}
	}
}
