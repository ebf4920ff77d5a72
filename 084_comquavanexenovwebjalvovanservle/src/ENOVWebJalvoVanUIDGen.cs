/*
 * Servlet that builds a JalvoVan UID from a uuid, type and nickname given in the request and
 * writes its string form back as plain text. The UIDs it creates carry the adapter, environment
 * and Nickname parameter that ENOVWebJalvoVanTranslateService expects.
 */
using System;
namespace com.quavanex.enovwebjalvovanservlet
{
	
	public class ENOVWebJalvoVanUIDGen:com.quavanex.catjsystem.CATServlet
	{
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  request(System.String iPathInfo, com.quavanex.catjsystem.CATSession iSession, com.quavanex.catjsystem.CATServletRequest iRequest)
		{
			if (iRequest == null)
			{
				System.Console.Error.WriteLine("ERROR ENOVWebJalvoVanUIDGen : CATServletRequest NULL");
				return ;
			}
			
			System.String uuid = iRequest.getParameter("uuid");
			System.String type = iRequest.getParameter("type");
			System.String nickname = iRequest.getParameter("nickname");
			
			// If any of the three query parameters is missing, all three are read again from
			// headers, so values from parameters and headers are never mixed.
			if (uuid == null || nickname == null || type == null)
			{
				uuid = iRequest.getHeader("uuid");
				type = iRequest.getHeader("type");
				nickname = iRequest.getHeader("nickname");
			}
			
			// If any value is still missing, the call ends with only a log line and nothing is
			// written back.
			if (uuid == null || nickname == null || type == null)
			{
				System.Console.Error.WriteLine("ERROR ENOVWebJalvoVanUIDGen : missing parameters");
				return ;
			}
			
			java.io.OutputStream output = iRequest.getOutput();
			if (output == null)
			{
				System.Console.Error.WriteLine("ERROR ENOVWebJalvoVanUIDGen : iRequest has no output");
				return ;
			}
			
			com.quavanex.PPRNBbase.uid.PortalUID aUID = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID("JalvoVan", "HttpIntegration", uuid, type);
			aUID.addParameter("Nickname", nickname);
			// The body is two lines, "0" and then the UID string, each ending in a newline.
			System.String stringToWrite = new System.Text.StringBuilder(new System.Text.StringBuilder("0\n").Append(aUID.ToString()).ToString()).Append("\n").ToString();
			
			sbyte[] bytes = com.ms.vjsharp.lang.StringImpl.getBytes(stringToWrite, "UTF8");
			
			
			iRequest.setContentType("text/plain");
			// Content length is the UTF-8 byte count, not the character count; a non-ASCII
			// nickname makes the two differ.
			iRequest.setContentLength(bytes.Length);
			output.write(bytes);
			output.flush();
			output.close();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
