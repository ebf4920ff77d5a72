/*
 * Front servlet that takes an authentication segment out of the request URI, stores it in the
 * session and forwards the request to the servlet named later in the URI. It finds three slashes,
 * searching for the first from index 2, then takes the next slash or '?' after them as a fourth
 * boundary. From these it builds a new URI without the two segments between the first and third
 * slash. The original request is wrapped in an inner object that reports the rewritten URI and
 * delegates every other call, and the servlet manager dispatches that wrapper. A null input or a
 * URI with too few slashes only logs a line and returns.
 */
using System;
namespace com.quavanex.enovwebjalvovanservlet
{
	
	public class ENOVWebJalvoVanServlet:com.quavanex.catjsystem.CATServlet
	{
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  request(System.String iPathInfo, com.quavanex.catjsystem.CATSession iSession, com.quavanex.catjsystem.CATServletRequest iRequest)
		{
			
			// A null request or session ends the call with only a log line; nothing is written to
			// the client.
			if (iRequest == null)
			{
				System.Console.Error.WriteLine("ERROR ENOVWebJalvoVanServlet : CATServletRequest NULL");
				return ;
			}
			if (iSession == null)
			{
				System.Console.Error.WriteLine("ERROR ENOVWebJalvoVanServlet : CATSession NULL");
				return ;
			}
			
			System.Console.Error.WriteLine(new System.Text.StringBuilder("iRequest : ").Append(com.ms.vjsharp.lang.ObjectImpl.getClass(iRequest)).ToString());
			System.Console.Error.WriteLine(new System.Text.StringBuilder("getName : ").Append(getName()).ToString());
			// iPathInfo is only logged; routing below uses the path parsed from the full URI.
			System.Console.Error.WriteLine(new System.Text.StringBuilder("iPathInfo : ").Append(iPathInfo).ToString());
			
			
			System.String requestURI = iRequest.getRequestURI();
			System.Console.Error.WriteLine(new System.Text.StringBuilder("ENOVWebJalvoVanServlet : getRequestURI length = ").Append(requestURI == null ? 0 : requestURI.Length).ToString());
			// The search starts at index 2, so a slash at index 0 or 1 is not counted. Worked
			// example with "/app/x/TOKEN/target/rest?q=1": the first slash is at 4, the second at
			// 6 and the third at 12.
			int firstSlashIndex = com.ms.vjsharp.lang.StringImpl.indexOf(requestURI, '/', 2);
			if (firstSlashIndex == - 1)
			{
				System.Console.Error.WriteLine(new System.Text.StringBuilder(new System.Text.StringBuilder("ERROR ENOVWebJalvoVanServlet : Unattended request URI (").Append(requestURI).ToString()).Append(")").ToString());
				return ;
			}
			int secondSlashIndex = com.ms.vjsharp.lang.StringImpl.indexOf(requestURI, '/', firstSlashIndex + 1);
			if (secondSlashIndex == - 1)
			{
				System.Console.Error.WriteLine(new System.Text.StringBuilder(new System.Text.StringBuilder("ERROR ENOVWebJalvoVanServlet : Unattended request URI (").Append(requestURI).ToString()).Append(")").ToString());
				return ;
			}
			int thirdSlashIndex = com.ms.vjsharp.lang.StringImpl.indexOf(requestURI, '/', secondSlashIndex + 1);
			if (thirdSlashIndex == - 1)
			{
				System.Console.Error.WriteLine(new System.Text.StringBuilder(new System.Text.StringBuilder("ERROR ENOVWebJalvoVanServlet : Unattended request URI (").Append(requestURI).ToString()).Append(")").ToString());
				return ;
			}
			// The fourth boundary is whichever of the next '/' or '?' after the third slash comes
			// first, or -1 if neither appears. In the example the '/' at 19 comes before the '?'
			// at 24, so the boundary is 19.
			int fourthSlashIndex = - 1;
			int aIndex1 = com.ms.vjsharp.lang.StringImpl.indexOf(requestURI, '/', thirdSlashIndex + 1);
			int aIndex2 = com.ms.vjsharp.lang.StringImpl.indexOf(requestURI, '?', thirdSlashIndex + 1);
			if (aIndex1 == - 1)
				fourthSlashIndex = aIndex2;
			else if (aIndex2 == - 1)
				fourthSlashIndex = aIndex1;
			else if (aIndex1 < aIndex2)
				fourthSlashIndex = aIndex1;
			else
				fourthSlashIndex = aIndex2;
			
			// Keeps the text before the first slash and everything from the third slash on,
			// dropping the two segments in between. The example gives "/app/target/rest?q=1".
			System.String realRequestURI = new System.Text.StringBuilder(com.ms.vjsharp.lang.StringImpl.substring(requestURI, 0, firstSlashIndex)).Append(com.ms.vjsharp.lang.StringImpl.substring(requestURI, thirdSlashIndex)).ToString();
			System.String realPathInfo = "";
			// Path info starts at the fourth boundary, which gives "/rest?q=1" in the example. If
			// '?' comes first the path info starts with '?', and if there is no boundary it stays
			// empty.
			if (fourthSlashIndex != - 1)
				realPathInfo = com.ms.vjsharp.lang.StringImpl.substring(requestURI, fourthSlashIndex);
			// The target servlet name is the segment after the third slash, up to the fourth
			// boundary or the end of the URI: "target" in the example.
			System.String realServlet = com.ms.vjsharp.lang.StringImpl.substring(requestURI, thirdSlashIndex + 1);
			if (fourthSlashIndex != - 1)
				realServlet = com.ms.vjsharp.lang.StringImpl.substring(requestURI, thirdSlashIndex + 1, fourthSlashIndex);
			
			// The segment between the second and third slash is the authentication value, "TOKEN"
			// in the example. The log below prints it only as ***.
			System.String stAuthentication = com.ms.vjsharp.lang.StringImpl.substring(requestURI, secondSlashIndex + 1, thirdSlashIndex);
			System.Console.Error.WriteLine(new System.Text.StringBuilder("realRequestURI : ").Append(realRequestURI).ToString());
			System.Console.Error.WriteLine(new System.Text.StringBuilder("realPathInfo : ").Append(realPathInfo).ToString());
			System.Console.Error.WriteLine(new System.Text.StringBuilder("realServlet : ").Append(realServlet).ToString());
			System.Console.Error.WriteLine("stAuthentication : ***");
			System.Console.Error.WriteLine(new System.Text.StringBuilder("Cookie ? : ").Append(iRequest.getHeader("Cookie") != null).ToString());
			
			
			// Stored in the session before dispatch, so code handling the forwarded request can
			// read it under this key.
			iSession.setProperty("JalvoVanAuthentication", stAuthentication);
			
			com.quavanex.catjsystem.CATServletRequest aENOVWebJalvoVanServletRequest = new ENOVWebJalvoVanServletRequest(this, iRequest, realRequestURI);
			com.quavanex.catjsystem.CATServletManager aServletManager = getManager();
			// The manager receives the parsed servlet name and path info, not the values this
			// servlet was called with.
			aServletManager.service(iSession, realServlet, realPathInfo, aENOVWebJalvoVanServletRequest);
		}
		
		/// <summary>
		/// Request wrapper whose getRequestURI returns the rewritten URI given at construction.
		/// Every other member passes straight through to the wrapped request, so output still goes
		/// to the original client.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjsystem/CATServletRequest;")]
		[com.ms.vjsharp.cor.JavaFlags(34)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		private class ENOVWebJalvoVanServletRequest : com.quavanex.catjsystem.CATServletRequest
		{
			public ENOVWebJalvoVanServletRequest(ENOVWebJalvoVanServlet owner, com.quavanex.catjsystem.CATServletRequest request, System.String uri) : base()
			{
				this.outerServlet = owner;
				
				servletRequest = null;
				requestURI = "";
				servletRequest = request;
				requestURI = uri;
			}
			
			
			
			#region CATServletRequest Membres
			
			public virtual System.String getParameter(System.String iName)
			{
				return servletRequest.getParameter(iName);
			}
			
			public virtual java.util.Hashtable getParameters()
			{
				return servletRequest.getParameters();
			}
			
			public virtual java.util.Enumeration getParameterNames()
			{
				return servletRequest.getParameterNames();
			}
			
			
			public virtual System.String getRequestURI()
			{
				return requestURI;
			}
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public virtual java.io.OutputStream getOutput()
			{
				return servletRequest.getOutput();
			}
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public virtual java.io.PrintWriter getWriter()
			{
				return servletRequest.getWriter();
			}
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public virtual java.io.InputStream getInput()
			{
				return servletRequest.getInput();
			}
			
			public virtual System.String getContentType()
			{
				return servletRequest.getContentType();
			}
			
			public virtual int getContentLength()
			{
				return servletRequest.getContentLength();
			}
			
			public virtual void  setCache(bool iCache)
			{
				servletRequest.setCache(iCache);
			}
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public virtual void  sendRedirect(System.String iURL)
			{
				servletRequest.sendRedirect(iURL);
			}
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public virtual void  sendFullRedirect(System.String iFullURL)
			{
				servletRequest.sendFullRedirect(iFullURL);
			}
			
			public virtual System.String getHeader(System.String iName)
			{
				return servletRequest.getHeader(iName);
			}
			
			public virtual com.quavanex.catjsystem.CATBrowserProperties getBrowserProperties()
			{
				return servletRequest.getBrowserProperties();
			}
			
			public virtual System.String getRemoteHost()
			{
				return servletRequest.getRemoteHost();
			}
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public virtual void  sendError(int iCode)
			{
				servletRequest.sendError(iCode);
			}
			
			public virtual void  setContentType(System.String iMimeType)
			{
				servletRequest.setContentType(iMimeType);
			}
			
			public virtual void  setContentLength(int iLength)
			{
				servletRequest.setContentLength(iLength);
			}
			
			public virtual void  setDateHeader(System.String iHeader, long iTime)
			{
				servletRequest.setDateHeader(iHeader, iTime);
			}
			
			public virtual void  setHeader(System.String iName, System.String iValue)
			{
				servletRequest.setHeader(iName, iValue);
			}
			
			public virtual System.String getMethod()
			{
				return servletRequest.getMethod();
			}
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/IllegalStateException;")]
			public virtual void  resetResponse()
			{
				servletRequest.resetResponse();
			}
			#endregion
			
			[com.ms.vjsharp.cor.JavaFlags(4227076)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			private com.quavanex.catjsystem.CATServletRequest servletRequest;
			private System.String requestURI;
			private ENOVWebJalvoVanServlet outerServlet;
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
