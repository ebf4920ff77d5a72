/*
 * Reads each WSDL file given and turns it into one model through the Java frontend's factory.
 * Every portType becomes an interface in the file's target namespace, and every operation becomes
 * a document-style method. The parts of an operation's input message become in-parameters, and the
 * part of its output message becomes the return value, named retval. Messages are found by the
 * local name of the operation's message reference, and types by the local name of each part's type
 * attribute. A file that fails to load stops the whole parse.
 */
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl
{
	using System.Xml;
	using QName = javax.xml.@namespace.QName;
	using model = com.quavanex.catjwsinfra.catjwsitools.model;

	/// <summary>
	/// Builds the model of a CAA interface from its WSDL file: one interface per portType, one method
	/// per operation, its input message parts as in parameters and its output part as return value,
	/// typed by their XML Schema names.
	/// </summary>
	public class WSDLFrontend : FrontendBase
	{
		private const string WSDL = "http://schemas.xmlsoap.org/wsdl/";

		public WSDLFrontend(FrontendSpec spec) : base(spec)
		{
		}

		/// <summary>
		/// No options are taken; the spec below declares none either.
		/// </summary>
		public override void setOptions(global::java.util.Map options)
		{
		}

		public override model.IModel parse(string[] inputs)
		{
			java.JavaFactory factory = new java.JavaFactory(null, null, new global::java.util.HashSet());
			global::java.util.Set interfaces = new global::java.util.TreeSet();
			foreach (string input in inputs)
			{
				XmlDocument doc = new XmlDocument();
				try
				{
					// Any load or XML error becomes a FrontendException that names the file, and
					// the later inputs are not read.
					doc.Load(input);
				}
				catch (System.Exception e)
				{
					throw new FrontendException("WSDLFrontend error: unable to read " + input + ": " + e.Message);
				}
				XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
				ns.AddNamespace("w", WSDL);
				string target = doc.DocumentElement.GetAttribute("targetNamespace");
				foreach (XmlElement portType in doc.SelectNodes("/w:definitions/w:portType", ns))
				{
					global::java.util.List methods = new global::java.util.ArrayList();
					foreach (XmlElement operation in portType.SelectNodes("w:operation", ns))
					{
						global::java.util.List parameters = new global::java.util.ArrayList();
						foreach (XmlElement part in parts(doc, ns, operation, "w:input"))
							parameters.add(factory.createParameter(type(factory, part), null, null, new QName(part.GetAttribute("name")), direction(model.IParameter.Direction.IN)));
						model.IParameter ret = null;
						// With several output parts, each one replaces the previous one, so the
						// last part becomes the return value; with no output part, ret stays null.
						foreach (XmlElement part in parts(doc, ns, operation, "w:output"))
							ret = factory.createParameter(type(factory, part), null, null, new QName("retval"), direction(model.IParameter.Direction.OUT));
						methods.add(factory.createMethod(new QName(operation.GetAttribute("name")), null, null, parameters, ret, "", model.IMethod.Style.DOCUMENT));
					}
					interfaces.add(factory.createInterface(new QName(target, portType.GetAttribute("name")), null, null, methods, -1));
				}
			}
			return factory.createModel(new QName("model"), null, null, interfaces);
		}

		private static XmlNodeList parts(XmlDocument doc, XmlNamespaceManager ns, XmlElement operation, string io)
		{
			XmlElement message = (XmlElement)operation.SelectSingleNode(io, ns);
			string name = message == null ? "" : message.GetAttribute("message");
			// Drops the prefix: "tns:GetOrderIn" gives IndexOf 3 and keeps "GetOrderIn", while a
			// name without a colon gives IndexOf -1 and stays whole. With no input or output
			// element the name is empty, and the query looks for a message whose name is empty.
			name = name.Substring(name.IndexOf(':') + 1);
			return doc.SelectNodes("/w:definitions/w:message[@name='" + name + "']/w:part", ns);
		}

		private static model.IType type(java.JavaFactory factory, XmlElement part)
		{
			string t = part.GetAttribute("type");
			// Keeps only the local name: "xsd:dateTime" becomes "dateTime", which maps to
			// java.util.GregorianCalendar below. "string" maps to java.lang.String, and any other
			// name, such as "int", passes unchanged.
			t = t.Substring(t.IndexOf(':') + 1);
			// The factory knows the scalar types by their Java names.
			string javaName = t == "string" ? "java.lang.String" : t == "dateTime" ? "java.util.GregorianCalendar" : t;
			return factory.createType(MainUtils.typeNameToQName(javaName));
		}

		private static global::java.util.Set direction(object d)
		{
			global::java.util.Set s = new global::java.util.TreeSet();
			s.add(d);
			return s;
		}
	}

	public class WSDLFrontendSpec : FrontendSpec
	{
		public WSDLFrontendSpec() : base("com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl.WSDLFrontend")
		{
			_validOptions = new global::java.util.HashMap();
			_name = "wsdl";
			_description = "Creates a web service model from WSDL files";
		}
	}
}
