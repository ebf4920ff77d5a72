using System;

namespace com.quavanex.catjsystem
{
	/// <summary>A file sent by a form, as its receiver sees it.</summary>
	public interface CATIUploadSupport
	{
		string getParameter(string iName);
		string getFileName();
		string getFileContentType();
		java.io.InputStream getFileInputStream();
	}

	/// <summary>Receives an uploaded file. Registered in the session under its ID (CATUploadServlet.register).</summary>
	public interface CATIUploader
	{
		void upload(CATSession iSession, CATIUploadSupport iFile);
	}

	/// <summary>
	/// Takes a multipart/form-data POST whose path holds name/value pairs (/uploader/&lt;id&gt;/JdgFrame/&lt;frame&gt;...):
	/// gives the file to the uploader registered under that id, then lets requestRender answer.
	/// </summary>
	public class CATUploadServlet : CATServlet
	{
		private const string PREFIX = "CATUploadServlet.";

		public static void register(CATSession iSession, string iID, CATIUploader iUploader)
		{
			if (iUploader == null)
				iSession.removeVolatileProperty(PREFIX + iID);
			else
				iSession.setVolatileProperty(PREFIX + iID, iUploader);
		}

		/// <summary>The value that follows /iName/ in the path, else null.</summary>
		public static string getParameter(string iPathInfo, string iName)
		{
			if (iPathInfo == null)
				return null;
			string[] parts = iPathInfo.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i + 1 < parts.Length; i++)
				if (parts[i] == iName)
					return parts[i + 1];
			return null;
		}

		/// <summary>Reads the request's file part; null when the body holds none.</summary>
		protected virtual CATIUploadSupport readFile(CATServletRequest iRequest)
		{
			string type = iRequest.getContentType();
			int b = type == null ? -1 : type.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
			if (b < 0)
				return null;
			string boundary = "--" + type.Substring(b + 9).Trim('"');
			System.IO.MemoryStream body = new System.IO.MemoryStream();
			java.io.InputStream input = iRequest.getInput();
			for (int c = input.read(); c >= 0; c = input.read())
				body.WriteByte((byte)c);
			return Part.find(body.ToArray(), boundary);
		}

		private class Part : CATIUploadSupport
		{
			private string _name, _file, _type;
			private byte[] _data;

			public static Part find(byte[] iBody, string iBoundary)
			{
				System.Text.Encoding latin = System.Text.Encoding.GetEncoding("ISO-8859-1");
				string text = latin.GetString(iBody);
				foreach (string chunk in text.Split(new string[] { iBoundary }, StringSplitOptions.None))
				{
					int end = chunk.IndexOf("\r\n\r\n");
					if (end < 0 || chunk.IndexOf("filename=\"") < 0 || chunk.IndexOf("filename=\"") > end)
						continue;
					Part p = new Part();
					string head = chunk.Substring(0, end);
					p._name = value(head, "name=\"");
					p._file = value(head, "filename=\"");
					int ct = head.IndexOf("Content-Type:", StringComparison.OrdinalIgnoreCase);
					p._type = ct < 0 ? "application/octet-stream" : head.Substring(ct + 13).Split('\r')[0].Trim();
					string data = chunk.Substring(end + 4);
					if (data.EndsWith("\r\n"))
						data = data.Substring(0, data.Length - 2);
					p._data = latin.GetBytes(data);
					return p;
				}
				return null;
			}

			private static string value(string iHead, string iKey)
			{
				int i = iHead.IndexOf(iKey) + iKey.Length;
				return iHead.Substring(i, iHead.IndexOf('"', i) - i);
			}

			public string getParameter(string iName) { return iName == "name" ? _name : null; }
			public string getFileName() { return _file; }
			public string getFileContentType() { return _type; }
			public java.io.InputStream getFileInputStream() { return new java.io.ByteArrayInputStream((sbyte[])(Array)_data); }
		}

		public override void requestPost(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			string id = getParameter(iPathInfo, "uploader");
			CATIUploader uploader = id == null ? null : iSession.getVolatileProperty(PREFIX + id) as CATIUploader;
			CATIUploadSupport file = readFile(iRequest);
			if (uploader != null)
			{
				if (file == null || file.getFileName().Length == 0)
					iSession.setProperty("UploadError", file == null ? "" : file.getFileName());
				else
					uploader.upload(iSession, file);
			}
			requestRender(uploader, iPathInfo, iSession, iRequest);
		}

		/// <summary>Answers the upload request; by default sends the browser back to the page it came from (FromURL).</summary>
		public virtual void requestRender(CATIUploader iUploader, string iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			string from = getParameter(iPathInfo, "FromURL");
			if (from != null)
				iRequest.sendRedirect(Uri.UnescapeDataString(from));
		}
	}
}
