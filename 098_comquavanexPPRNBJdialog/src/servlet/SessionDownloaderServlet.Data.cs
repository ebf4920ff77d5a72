namespace com.quavanex.PPRNBJdialog.servlet
{
	/// <summary>The data half: what a command stored in the session under the path (bytes or text, sent as UTF-8) is sent once.</summary>
	public partial class SessionDownloaderServlet
	{
		public override void sendData(ServletRequestInfo iRequestInfo)
		{
			object data = iRequestInfo._session.getProperty(iRequestInfo._pathInfo);
			iRequestInfo._session.removeProperty(iRequestInfo._pathInfo);
			if (data == null)
			{
				iRequestInfo._request.sendError(404);
				return;
			}
			byte[] bytes = data as byte[] ?? System.Text.Encoding.UTF8.GetBytes(data.ToString());
			sbyte[] output = new sbyte[bytes.Length];
			System.Buffer.BlockCopy(bytes, 0, output, 0, bytes.Length);
			iRequestInfo._request.setContentLength(output.Length);
			iRequestInfo._request.getOutput().write(output, 0, output.Length);
			iRequestInfo._request.getOutput().flush();
		}
	}
}
