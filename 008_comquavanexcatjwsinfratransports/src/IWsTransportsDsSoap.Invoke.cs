/*
 * Carries SOAP calls in both directions over the transport's envelope classes. On the server, the
 * posted body element names the operation. Its element children are decoded in order as the
 * arguments of the interface method with that name and child count, and the result or a Fault is
 * serialized back. On the client, the interface model's method is sent as a Call envelope by HTTP
 * POST. Receiver parses the reply into one body entry, which invoke either returns or throws.
 */
namespace com.quavanex.catjwsinfra.transport.soap
{
	using System.Xml;
	using com.quavanex.catjwsinfra;
	using com.quavanex.catjwsinfra.catjwsitools.model;

	// The server transport's call: the operation of the posted envelope is invoked on the service
	// with its decoded arguments; the answer is the Response envelope, or a Fault (status 500).
	public partial class IWsServerTransportDsSoapImpl
	{
		/// <summary>
		/// A failure before or during the call becomes a Fault in the same answer envelope, so the
		/// reply still has a SOAP body; the status only decides whether sendError runs first.
		/// </summary>
		public virtual void invoke(IWsRequest request, object service, ServiceDescriptor descriptor)
		{
			Envelope answer = new Envelope();
			int status = 200;
			try
			{
				XmlElement operation = SoapBuilder.readBody(request.getInput());
				// The method is chosen by the operation element's local name and its count of
				// element children, not by the children's names.
				java.lang.reflect.Method method = find(descriptor.getInterfaceDescriptor().getJavaClass(), operation.LocalName, operation);
				java.lang.Class[] types = method.getParameterTypes();
				object[] args = new object[types.Length];
				int i = 0;
				// Arguments are matched to parameters by position among element children, and text
				// nodes such as whitespace are skipped: <add><a>1</a><b>2</b></add> gives args[0]
				// from a and args[1] from b.
				foreach (XmlNode n in operation.ChildNodes)
					if (n is XmlElement e)
						args[i] = SoapBuilder.readValue(e, types[i++]);
				if (_trace.isActivated())
					_trace.println("invoke " + descriptor.getId() + "." + method.getName());
				object result = method.invoke(service, args);
				// The last argument tells Response whether the invoked method is void.
				answer.getBody().getEntries().add(new Response(operation.LocalName, result, method.getReturnType().ToType() == typeof(void)));
			}
			catch (java.lang.reflect.InvocationTargetException e)
			{
				// Here the service method itself threw, so its exception is unwrapped and reported
				// with the server fault code; it is wrapped in CATServiceException unless it
				// already is one.
				status = 500;
				System.Exception target = e.getTargetException();
				answer.getBody().getEntries().add(new Fault(target as CATServiceException ?? new CATServiceException(target.Message, target), Constants.FAULT_CODE_SERVER));
			}
			catch (System.Exception e)
			{
				// Anything else, such as an unreadable body, no matching method or an argument
				// that cannot be decoded, is reported with the client fault code.
				status = 500;
				answer.getBody().getEntries().add(new Fault(e as CATServiceException ?? new CATServiceException(e.Message, e), Constants.FAULT_CODE_CLIENT));
			}
			// The error status is sent before the content type and body, and the Fault envelope is
			// still written to the output.
			if (status != 200)
				request.sendError(status);
			request.setContentType(Constants.HEADERVAL_CONTENT_TYPE_UTF8);
			new SoapBuilder().serialize(answer, request.getOutput());
		}

		/// <summary>
		/// Returns the first method in getMethods order whose name and parameter count match;
		/// overloads with the same count are not told apart by parameter type.
		/// </summary>
		private static java.lang.reflect.Method find(java.lang.Class itf, string name, XmlElement operation)
		{
			int count = 0;
			foreach (XmlNode n in operation.ChildNodes)
				if (n is XmlElement)
					count++;
			foreach (java.lang.reflect.Method m in itf.getMethods())
				if (m.getName() == name && m.getParameterTypes().Length == count)
					return m;
			throw new CATServiceException("No operation " + name + " with " + count + " arguments in " + itf.getName());
		}
	}

	// The client transport's call: the method of the interface's model is sent as a Call to the
	// service's URL; the Response gives the result, a Fault is thrown as CATServiceException.
	public partial class IWsClientTransportDsSoapImpl
	{
		/// <summary>
		/// The model's method is matched to the called method by local name and parameter count,
		/// and the first match is used.
		/// </summary>
		public virtual object invoke(InterfaceDescriptor descriptor, java.lang.reflect.Method javaMethod, object[] args, string serviceURL)
		{
			IMethod method = null;
			java.util.Iterator i = descriptor.getInterface().getMethods().iterator();
			while (i.hasNext() && method == null)
			{
				IMethod m = (IMethod) i.next();
				if (m.getName().getLocalPart() == javaMethod.getName() && m.getParameters().size() == javaMethod.getParameterTypes().Length)
					method = m;
			}
			if (method == null)
				throw new CATServiceException("No operation " + javaMethod.getName() + " in " + descriptor.getId());
			Envelope request = new Envelope();
			request.getBody().getEntries().add(new Call(method, args));
			Envelope response = new Envelope();
			System.Net.HttpWebRequest http = (System.Net.HttpWebRequest) System.Net.WebRequest.Create(serviceURL);
			http.Method = "POST";
			http.ContentType = Constants.HEADERVAL_CONTENT_TYPE_UTF8;
			http.Headers.Add("SOAPAction", "\"\"");
			System.Net.WebResponse answer;
			try
			{
				java.io.ByteArrayOutputStream message = new java.io.ByteArrayOutputStream();
				new Sender(request).serialize(message);
				byte[] bytes = (byte[])(System.Array)message.toByteArray();
				using (System.IO.Stream body = http.GetRequestStream())
					body.Write(bytes, 0, bytes.Length);
				answer = http.GetResponse();
			}
			catch (System.Net.WebException e)
			{
				// An HTTP error status, such as the 500 that carries a Fault, still comes with a
				// response, which is read and parsed like a success; only a missing response means
				// the service was not reached.
				answer = e.Response;
				if (answer == null)
					throw new CATServiceException("Service " + serviceURL + " unreachable: " + e.Message, e);
			}
			System.IO.MemoryStream received = new System.IO.MemoryStream();
			using (answer)
				answer.GetResponseStream().CopyTo(received);
			// The received bytes are copied into an sbyte array, the form the ByteArrayInputStream
			// below is given.
			sbyte[] answerBytes = new sbyte[received.Length];
			System.Buffer.BlockCopy(received.ToArray(), 0, answerBytes, 0, answerBytes.Length);
			new Receiver(response, descriptor).deserialize(new java.io.ByteArrayInputStream(answerBytes));
			// Receiver adds exactly one entry to the fresh envelope, so entry 0 is either the
			// Fault, thrown as its exception, or the Response.
			object entry = response.getBody().getEntries().get(0);
			if (entry is Fault fault)
				throw fault.getException();
			return ((Response) entry).getValue();
		}

		private partial class Receiver
		{
			public virtual void deserialize(java.io.InputStream stream)
			{
				XmlElement entry = SoapBuilder.readBody(stream);
				// A Fault is recognised only by its local name together with the SOAP envelope
				// namespace; a missing faultstring gives an empty message and a missing faultcode
				// a null code.
				if (entry.LocalName == Constants.ELEM_FAULT && entry.NamespaceURI == Constants.NS_URI_SOAP_ENV)
				{
					XmlElement text = entry[Constants.ELEM_FAULT_STRING_SOAP11];
					XmlElement code = entry[Constants.ELEM_FAULT_CODE_SOAP11];
					_response.getBody().getEntries().add(new Fault(new CATServiceException(text == null ? "" : text.InnerText), code == null ? null : code.InnerText));
					return;
				}
				// The last element child is taken as the return value; with none, the Response is
				// marked void with a null value.
				XmlElement ret = null;
				foreach (XmlNode n in entry.ChildNodes)
					if (n is XmlElement e)
						ret = e;
				// A trailing "Response", eight letters, is cut off the name, so addResponse gives
				// add; other names stay as they are.
				string name = entry.LocalName.EndsWith("Response") ? entry.LocalName.Substring(0, entry.LocalName.Length - 8) : entry.LocalName;
				_response.getBody().getEntries().add(new Response(name, ret == null ? null : SoapBuilder.readValue(ret, null), ret == null));
			}
		}
	}
}
