/*
 * Turns an HTTP request into one XML message and answers it. POST reads the whole body as UTF-8,
 * and GET takes the "request" parameter. answer reports an empty message as an error, parses
 * anything else into a DOM, and lets getResponse fill the response document, which is written back
 * as text/xml.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.enovtranslationservices.utils;

namespace com.quavanex.enovtranslationservices
{
	/// <summary>
	/// A servlet answering XML messages: the posted body (or the parameter "request" of a GET) is the
	/// message; getResponse fills the response document, which is sent back as text/xml.
	/// </summary>
	public abstract class ENOVTranslationBaseServlet : CATServlet
	{
		/// <summary>
		/// The parser's document is null when the text was not well-formed XML, so implementations
		/// must handle both cases.
		/// </summary>
		public abstract void getResponse(String XMLMessage, ENOVTranslationServerResponse message, ENOVTranslationParser parser);

		public virtual void startThread()
		{
		}

		public virtual void setSettings()
		{
		}

		public override void requestPost(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			java.io.ByteArrayOutputStream body = new java.io.ByteArrayOutputStream();
			java.io.InputStream input = iRequest.getInput();
			sbyte[] buf = new sbyte[4096];
			int n;
			// Reads until read returns 0 or -1; the whole body is held in memory.
			while ((n = input.read(buf, 0, buf.Length)) > 0)
				body.write(buf, 0, n);
			// Decoded only after all bytes are in, so a multi-byte character split across reads
			// still decodes correctly.
			answer(body.toString("UTF-8"), iRequest);
		}

		public override void requestGet(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			// A missing parameter gives null, which is answered as an empty request.
			answer(iRequest.getParameter("request"), iRequest);
		}

		private void answer(String iXMLMessage, CATServletRequest iRequest)
		{
			ENOVTranslationServerResponse message = new ENOVTranslationServerResponse();
			// Whitespace-only text also counts as empty, and getResponse is not called.
			if (iXMLMessage == null || iXMLMessage.Trim().Length == 0)
				message.addError(ENOVTranslationServerResponse.ERROR_EMPTY_REQUEST);
			else
			{
				org.w3c.dom.Document request = null;
				try
				{
					com.quavanex.xmlparser.xmlutils.XMLReader reader = new com.quavanex.xmlparser.xmlutils.XMLReader();
					reader.parse(new org.xml.sax.InputSource(new java.io.StringReader(iXMLMessage)));
					request = reader.getDocument();
				}
				catch (org.xml.sax.SAXException)
				{
				}
				getResponse(iXMLMessage, message, new ENOVTranslationParser(request));
			}
			// Set before the writer is taken.
			iRequest.setContentType("text/xml");
			iRequest.getWriter().print(message.ToString());
		}
	}
}
