/*
 * Turns the entries of an envelope into one SOAP 1.1 message and turns a received message back
 * into values. serialize writes each entry: a Call becomes an ns1-qualified operation element with
 * one child per parameter, a Response becomes name+"Response", and a Fault becomes soap:Fault.
 * value and readValue mirror each other: scalars carry an xsi:type, an array becomes a sequence of
 * "item" elements, and a bean becomes one element per getter (written) or setter (read). readBody
 * gives readValue the first element inside soap:Body to work on.
 */
namespace com.quavanex.catjwsinfra.transport.soap
{
	using System.Xml;

	/// <summary>
	/// Writes an envelope as a SOAP 1.1 message (a Call as the operation element with one element
	/// per parameter, a Response as operationResponse/return, a Fault as soap:Fault) and reads one
	/// back. Values are typed with xsi:type: the XML Schema scalars and strings; arrays and structures are nested elements; null is xsi:nil.
	/// </summary>
	public class SoapBuilder
	{
		/// <summary>
		/// The whole message is built in memory and written to the stream once. Entries that are
		/// not a Call, a Response or a Fault add nothing to it.
		/// </summary>
		public virtual void serialize(Envelope envelope, java.io.OutputStream stream)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(Constants.XML_DECL);
			sb.Append("<soap:Envelope xmlns:soap=\"").Append(Constants.NS_URI_SOAP_ENV).Append("\" xmlns:xsi=\"").Append(Constants.NS_URI_CURRENT_SCHEMA_XSI)
				.Append("\" xmlns:xsd=\"").Append(Constants.NS_URI_CURRENT_SCHEMA_XSD).Append("\"><soap:Body>");
			java.util.Iterator i = envelope.getBody().getEntries().iterator();
			while (i.hasNext())
			{
				object entry = i.next();
				if (entry is Call call)
				{
					javax.xml.@namespace.QName name = call.getMethod().getName();
					// The ns1 prefix is declared on the operation element itself, with the
					// interface's namespace. The parameter elements stay unqualified.
					sb.Append("<ns1:").Append(name.getLocalPart()).Append(" xmlns:ns1=\"").Append(escape(call.getMethod().getInterface().getName().getNamespaceURI())).Append("\">");
					object[] args = call.getParams() ?? new object[0];
					// Parameters are named by position, so two arguments give arg0 and arg1. A
					// null parameter array gives an empty operation element.
					for (int a = 0; a < args.Length; a++)
						value(sb, "arg" + a, args[a]);
					sb.Append("</ns1:").Append(name.getLocalPart()).Append(">");
				}
				else if (entry is Response response)
				{
					// An operation "add" is answered as addResponse. A void response leaves that
					// element empty, and a null value is still written as a nil return.
					sb.Append("<").Append(response._name).Append("Response>");
					if (!response._void)
						value(sb, "return", response._value);
					sb.Append("</").Append(response._name).Append("Response>");
				}
				else if (entry is Fault fault)
					sb.Append("<soap:Fault><faultcode>").Append(fault.getCode()).Append("</faultcode><faultstring>")
						.Append(escape(fault.getException().getMessage())).Append("</faultstring></soap:Fault>");
			}
			sb.Append("</soap:Body></soap:Envelope>");
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(sb.ToString());
			sbyte[] message = new sbyte[bytes.Length];
			// The UTF-8 bytes are copied bit for bit into the sbyte array the Java stream takes,
			// so bytes above 127 become negative values but keep their bits.
			System.Buffer.BlockCopy(bytes, 0, message, 0, bytes.Length);
			stream.write(message);
		}

		private static void value(System.Text.StringBuilder sb, string tag, object v)
		{
			if (v == null)
			{
				sb.Append("<").Append(tag).Append(" xsi:nil=\"true\"/>");
				return;
			}
			// A .NET primitive and its Java wrapper get the same xsd name. Any other type gets
			// null and is written as nested elements below.
			string type = v is string ? "string" : v is int || v is java.lang.Integer ? "int" : v is long || v is java.lang.Long ? "long"
				: v is short || v is java.lang.Short ? "short" : v is sbyte || v is java.lang.Byte ? "byte" : v is float || v is java.lang.Float ? "float"
				: v is double || v is java.lang.Double ? "double" : v is bool || v is java.lang.Boolean ? "boolean" : null;
			if (type == null)
			{
				// an array as one item element a value, a structure (a bean such as ServiceInfo) as one element a property
				sb.Append("<").Append(tag).Append(">");
				if (v is System.Array items)
					foreach (object item in items)
						value(sb, "item", item);
				else
					foreach (System.Reflection.MethodInfo m in v.GetType().GetMethods())
						if (m.Name.StartsWith("get") && m.Name.Length > 3 && m.GetParameters().Length == 0 && m.DeclaringType != typeof(object) && m.ReturnType != typeof(void))
							value(sb, char.ToLowerInvariant(m.Name[3]) + m.Name.Substring(4), m.Invoke(v, null));
				sb.Append("</").Append(tag).Append(">");
				return;
			}
			// The invariant culture keeps 1.5 as "1.5" on every machine. Booleans are spelled in
			// lowercase because bool.ToString would give "True".
			string text = v is bool b ? (b ? "true" : "false") : v is System.IFormattable f ? f.ToString(null, System.Globalization.CultureInfo.InvariantCulture) : v.ToString();
			sb.Append("<").Append(tag).Append(" xsi:type=\"xsd:").Append(type).Append("\">").Append(escape(text)).Append("</").Append(tag).Append(">");
		}

		private static string escape(string s)
		{
			// A null string is written as empty element content.
			return System.Security.SecurityElement.Escape(s ?? "");
		}

		/// <summary>The operation element of a message's body (or its Fault).</summary>
		public static XmlElement readBody(java.io.InputStream stream)
		{
			java.io.ByteArrayOutputStream all = new java.io.ByteArrayOutputStream();
			sbyte[] buffer = new sbyte[4096];
			int count;
			// The stream is read to its end before parsing, so the sender must close or end its
			// output.
			while ((count = stream.read(buffer, 0, buffer.Length)) > 0)
				all.write(buffer, 0, count);
			sbyte[] message = all.toByteArray();
			byte[] bytes = new byte[message.Length];
			System.Buffer.BlockCopy(message, 0, bytes, 0, bytes.Length);
			XmlDocument doc = new XmlDocument();
			doc.Load(new System.IO.MemoryStream(bytes));
			// This looks up the Body child of the envelope in the SOAP envelope namespace.
			XmlElement body = doc.DocumentElement[Constants.ELEM_BODY, Constants.NS_URI_SOAP_ENV];
			if (body == null)
				throw new CATServiceException("Not a SOAP envelope");
			// Whitespace and other non-element nodes are skipped. When the body holds a fault, the
			// soap:Fault element itself is returned.
			foreach (XmlNode n in body.ChildNodes)
				if (n is XmlElement e)
					return e;
			throw new CATServiceException("Empty SOAP body");
		}

		/// <summary>
		/// The value of an element: typed by its xsi:type (primitives as their Java wrappers), else
		/// by the wanted class (an array from its item elements, a bean from its property elements
		/// through its setters); null for xsi:nil.
		/// </summary>
		public static object readValue(XmlElement e, java.lang.Class wanted)
		{
			if (e.GetAttribute(Constants.ATTR_NIL, Constants.NS_URI_CURRENT_SCHEMA_XSI) == "true")
				return null;
			string type = e.GetAttribute(Constants.ATTR_TYPE, Constants.NS_URI_CURRENT_SCHEMA_XSI);
			// "xsd:int" becomes "int". A missing attribute reads as "", and IndexOf returns -1, so
			// the value stays "".
			type = type.Substring(type.IndexOf(':') + 1);
			System.Type t = wanted == null ? null : wanted.ToType();
			string text = e.InnerText;
			// Either the xsi:type or the wanted class selects a branch, checked in this order. An
			// element typed "int" therefore gives an Integer even when long is wanted.
			if (type == "int" || t == typeof(int)) return new java.lang.Integer(int.Parse(text));
			if (type == "long" || t == typeof(long)) return new java.lang.Long(long.Parse(text));
			if (type == "short" || t == typeof(short)) return new java.lang.Short(short.Parse(text));
			if (type == "byte" || t == typeof(sbyte)) return new java.lang.Byte(sbyte.Parse(text));
			if (type == "float" || t == typeof(float)) return new java.lang.Float(float.Parse(text, System.Globalization.CultureInfo.InvariantCulture));
			if (type == "double" || t == typeof(double)) return new java.lang.Double(double.Parse(text, System.Globalization.CultureInfo.InvariantCulture));
			// Only the exact text "true" reads as TRUE; any other text reads as FALSE.
			if (type == "boolean" || t == typeof(bool)) return text == "true" ? java.lang.Boolean.TRUE : java.lang.Boolean.FALSE;
			if (t == null || t.IsAssignableFrom(typeof(string)))
				return text;
			System.Collections.Generic.List<XmlElement> children = new System.Collections.Generic.List<XmlElement>();
			foreach (XmlNode n in e.ChildNodes)
				if (n is XmlElement child)
					children.Add(child);
			if (t.IsArray)
			{
				// The array gets one slot per child element. Each item is read as the component
				// type, whatever its element name.
				object array = java.lang.reflect.Array.newInstance(wanted.getComponentType(), children.Count);
				for (int i = 0; i < children.Count; i++)
					java.lang.reflect.Array.set(array, i, readValue(children[i], wanted.getComponentType()));
				return array;
			}
			// The wanted class needs a public constructor without arguments. Each property element
			// goes to the one-parameter setter matching its capitalised name; for example,
			// serviceId calls setServiceId. Elements with no matching setter are ignored.
			object bean = wanted.newInstance();
			foreach (XmlElement property in children)
				foreach (java.lang.reflect.Method m in wanted.getMethods())
					if (m.getName() == "set" + char.ToUpperInvariant(property.LocalName[0]) + property.LocalName.Substring(1) && m.getParameterTypes().Length == 1)
						m.invoke(bean, new object[] { readValue(property, m.getParameterTypes()[0]) });
			return bean;
		}
	}

	/// <summary>The answer of an operation: its name and its return value (none for void).</summary>
	public class Response
	{
		/// <summary>
		/// These fields are read directly by serialize, which uses the name for the element and
		/// skips the value when _void is set.
		/// </summary>
		internal string _name;
		internal object _value;
		internal bool _void;

		public Response(string name, object value, bool isVoid)
		{
			_name = name;
			_value = value;
			_void = isVoid;
		}

		public virtual object getValue()
		{
			return _value;
		}
	}
}
