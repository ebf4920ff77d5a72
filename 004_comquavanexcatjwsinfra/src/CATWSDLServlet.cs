/*
 * Builds WSDL URLs and a WSDL implementation document for a service. All of them are rooted at the
 * HTTP server and context path stored on the current CATSession.
 * generateWsdlImplementationDocument checks the service descriptor and its interface descriptor in
 * turn. It then writes a definitions element that imports the interface WSDL from
 * getWsdlInterfaceDocumentUrl and declares one service with one port, whose SOAP address comes
 * from getEndpointUrl. Each URL helper goes through getRootUri, so each throws when there is no
 * session or a required HTTP property is missing. encodeId and decodeId convert colons in ids to
 * and from "%3A".
 */
using System;
using com.ms.vjsharp;
using com.ms.vjsharp.lang;
using com.quavanex.catjwsinfra.uddi;

namespace com.quavanex.catjwsinfra
{
    using StringTokenizer = java.util.StringTokenizer;

    using CATTrace = com.quavanex.catjsystem.CATTrace;
    using CATServlet = com.quavanex.catjsystem.CATServlet;
    using CATServletRequest = com.quavanex.catjsystem.CATServletRequest;
    using CATSession = com.quavanex.catjsystem.CATSession;
    using Exception = System.Exception;
    public partial class CATWSDLServlet : CATServlet
	{
		
		/// <summary>
		/// One tracer shared by all instances, used for the step-by-step info traces while the
		/// document is built.
		/// </summary>
		private static CATTrace _trace = TraceUtils.getTracer("CATWSDLServlet");
		
		/// <summary>
		/// Written out below as the namespace bound to the "soap" prefix on the definitions
		/// element.
		/// </summary>
		private const System.String SOAP_URI = "http://schemas.xmlsoap.org/wsdl/soap/";
		private const System.String WSDL_URI = "http://schemas.xmlsoap.org/wsdl/";
		
		/// <summary> Generates the WSDL implementation document dynamically. 
		/// 
		/// </summary>
		/// <returns> a StringBuffer filled with WSDL document
		/// </returns>
		private java.lang.StringBuffer generateWsdlImplementationDocument(System.String serviceId)
		{
			// The checks run in a fixed order: service id, descriptor, CAA flag, interface
			// descriptor, interface id. The first one that fails throws, so no partial document is
			// built.
			if ((System.Object) serviceId == null)
			{
				throw new java.lang.NullPointerException("Service descriptor ID is null");
		     }
			TraceUtils.traceInfo(_trace, "Service descriptor ID: " + serviceId);
			ServiceDescriptor serviceDescriptor = ServiceDescriptor.getDescriptorById(serviceId);
			if (serviceDescriptor == null)
			{
				throw new java.lang.NullPointerException("Unable to retrieve service descriptor file");
			}
			// A descriptor that is not CAA throws a plain java.lang.Exception rather than a
			// NullPointerException, so callers can tell it apart.
			if (!serviceDescriptor.isCaa())
			{
				throw new java.lang.Exception("WSDL implementation document not generated for internal services");
			}
			InterfaceDescriptor interfaceDescriptor = serviceDescriptor.getInterfaceDescriptor();
			if (interfaceDescriptor == null)
			{
				throw new java.lang.NullPointerException("Unable to retrieve interface descriptor file");
			}
			System.String interfaceId = interfaceDescriptor.getId();
			if ((System.Object) interfaceId == null)
			{
				throw new java.lang.NullPointerException("Interface descriptor ID is null");
			}
			TraceUtils.traceInfo(_trace, "Interface descriptor ID: " + interfaceId);
			
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			
			buffer.append("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>\n");
			
			buffer.append("<definitions");
			// The target namespace is the service id itself. The ns1 prefix is bound to the
			// interface id so the port's binding reference below resolves into the imported
			// interface WSDL.
			buffer.append(" targetNamespace=\"" + serviceId + "\"");
			buffer.append(" xmlns=\"" + WSDL_URI + "\"");
			buffer.append(" xmlns:ns1=\"" + interfaceId + "\"");
			buffer.append(" xmlns:soap=\"" + SOAP_URI + "\">\n");
			
			System.String wsdlInterfaceDocumentUrl = getWsdlInterfaceDocumentUrl(interfaceId);
			
			TraceUtils.traceInfo(_trace, "WSDL implementation document URL:" + wsdlInterfaceDocumentUrl);
			
			buffer.append(" <import");
			buffer.append(" namespace=\"" + interfaceId + "\"");
			buffer.append(" location=\"" + wsdlInterfaceDocumentUrl + "\"/>\n");
			
			System.String localPart = Utils.getLocalPartFromId(serviceId);
			TraceUtils.traceInfo(_trace, "Service name:" + localPart);
			buffer.append("  <service");
			buffer.append(" name=\"" + localPart + "\">\n");
			
			System.String localPartOfInterfaceId = Utils.getLocalPartFromId(interfaceId);
			TraceUtils.traceInfo(_trace, "Interface name:" + localPartOfInterfaceId);
			// The binding name is derived from the interface's local part, while the port name is
			// derived from the service's local part.
			System.String bindingLocalName = Utils.getBindingLocalName(localPartOfInterfaceId);
			TraceUtils.traceInfo(_trace, "Binding local name:" + bindingLocalName);
			System.String portLocalName = Utils.getPortLocalName(localPart);
			TraceUtils.traceInfo(_trace, "Port local name:" + portLocalName);
			buffer.append("   <port");
			buffer.append(" binding=\"ns1:" + bindingLocalName + "\"");
			buffer.append(" name=\"" + portLocalName + "\">");
			
			System.String endpointUrl = getEndpointUrl(serviceId);
			TraceUtils.traceInfo(_trace, "Endpoint URL:" + endpointUrl);
			buffer.append("    <soap:address");
			buffer.append(" location=\"" + endpointUrl + "\"/>\n");
			
			buffer.append("   </port>");
			
			buffer.append("  </service>");
			
			buffer.append("</definitions>");
			
			return buffer;
		}
		
		/// <summary> Compute the root URI i.e just before "/servicerouter?service=...."
		/// namely "http://server:port/context"
		/// 
		/// </summary>
		/// <returns> a uri
		/// </returns>
		
		public static System.String getRootUri()
		{
			// Getting server
			CATSession session = CATSession.getCurrentSession();
			if (session == null)
			{
				throw new java.lang.NullPointerException("CATSession is null");
		     }
			System.String server = (System.String) session.getProperty("HTTP.Server");
			if ((System.Object) server == null)
			{
				throw new java.lang.NullPointerException("HTTP.Server property value is null");
			}
			System.String contextPath = (System.String) session.getProperty("HTTP.ContextPath");
			if ((System.Object) contextPath == null)
			{
				throw new java.lang.NullPointerException("HTTP.ContextPath property value is null");
			}
			server = server + (server.EndsWith("/") || contextPath.StartsWith("/") ? "" : "/");
			contextPath = contextPath + (contextPath.EndsWith("/") ? "" : "/");
			
			return server + contextPath;
		}
		
		public static System.String getEndpointUrl(System.String serviceId)
		{
			if ((System.Object) serviceId == null)
			{
				throw new java.lang.NullPointerException("Service Descriptor ID is null");
			}
			// Colons in the id become '!', so "a:b:c" yields "servicerouter?service=a!b!c". The
			// WSDL URL uses encodeId instead.
			return getRootUri() + "servicerouter?service=" + serviceId.Replace(':', '!');
		}
		
		public static System.String getWsdlInterfaceDocumentUrl(System.String interfaceId)
		{
			if ((System.Object) interfaceId == null)
			{
				throw new java.lang.NullPointerException("Interface Descriptor ID is null");
			}
			System.String interfaceName = Utils.getLocalPartFromId(interfaceId);
			
			System.String framework = null;
			System.String module = null;
			
			// StringTokenizer skips empty tokens, so consecutive colons count as one. After the
			// third token is consumed, the next two are taken as framework and module. For
			// example, "a:b:c:F:M:Name" gives F and M. With fewer than three tokens, framework
			// stays null and the check below throws. With exactly three or four tokens, nextToken
			// throws NoSuchElementException.
			StringTokenizer st = new StringTokenizer(interfaceId, ":");
			int nbSemiColon = 0;
			while (st.hasMoreTokens())
			{
				st.nextToken();
				nbSemiColon++;
				if (nbSemiColon == 3)
				{
					framework = st.nextToken();
					module = st.nextToken();
				}
			}
			
			if ((System.Object) framework == null || (System.Object) module == null)
			{
				throw new java.lang.NullPointerException("Unable to compute framework and/or module name");
			}
			// For the example id, the path is "file/resources/wsdl/F/M/" followed by the
			// interface's local part and ".wsdl".
			return getRootUri() + "file/resources/wsdl/" + framework + "/" + module + "/" + interfaceName + ".wsdl";
		}
		
		public static System.String getWsdlImplementationDocumentUrl(System.String serviceId)
		{
			if ((System.Object) serviceId == null)
			{
				throw new java.lang.NullPointerException("Service Descriptor ID is null");
			}
			// Uses encodeId, so colons become "%3A" in the query string, unlike the '!' form used
			// for the endpoint.
			return getRootUri() + "wsdl?service=" + encodeId(serviceId);
		}
		
		/// <summary> Encode a given id</summary>
		public static System.String encodeId(System.String id)
		{
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			// A null id throws a NullReferenceException on id.Length.
			for (int i = 0; i < id.Length; i++)
			{
				char ch = id[i];
				if (ch == ':')
					buffer.Append("%3A");
				else
					buffer.Append(ch);
			}
			return buffer.ToString();
		}
		
		/// <summary> Decode a given id</summary>
		public static System.String decodeId(System.String id)
		{
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			for (int i = 0; i < id.Length; i++)
			{
				char c = id[i];
				// Every '%' is read as an encoded colon, and the next two characters are skipped
				// whatever they are. So "a%3Ab" decodes to "a:b", and a trailing "%" still yields
				// ":".
				if (c == '%')
				{
					buffer.Append(":");
					i = i + 2;
				}
				else
					buffer.Append(c);
			}
			return buffer.ToString();
		}
	}
}
