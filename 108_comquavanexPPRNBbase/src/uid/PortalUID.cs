/*
 * Builds, parses and compares portal identifiers of objects through their string form. The factory
 * methods create one from its pieces or parse one back, addParameter grows an encoded query
 * string, and ToString joins the encoded path to that query. Equality and hashing both go through
 * ToString, so two UIDs match exactly when their full strings match, parameters and their order
 * included.
 */
using System;
using com.quavanex.PPRNBbase.utils;

namespace com.quavanex.PPRNBbase.uid
{
	/// <summary>
	/// The portal identifier of an object: "UID/adapter/environment/id.type?parameters", each piece
	/// encoded by EncodeDecodeString (PortalUIDServices reads the string form back).
	/// </summary>
	public class PortalUID
	{
		public const string PREFIX = "UID/";
		private string _adapter, _environment, _id, _type;
		public java.lang.StringBuffer parameters;

		private PortalUID(string iAdapter, string iEnvironment, string iID, string iType)
		{
			_adapter = iAdapter; _environment = iEnvironment; _id = iID;
			// Every '*' in the type is stored as '.', so a type given as "doc*pdf" comes back from
			// getType as "doc.pdf".
			_type = iType == null ? null : iType.Replace('*', '.');
		}

		public static PortalUID getPortalUID(string iAdapter, string iEnvironment, string iID, string iType)
		{
			return new PortalUID(iAdapter, iEnvironment, iID, iType);
		}

		/// <summary>The UID of its string form, null when the string is not one.</summary>
		public static PortalUID getPortalUID(string iUID)
		{
			return PortalUIDServices.convertToUID(iUID);
		}

		public static bool isUIDFormat(string iUID)
		{
			// Only the prefix is checked, so getPortalUID can still give null for a string that
			// passes here.
			return iUID != null && iUID.StartsWith(PREFIX);
		}

		public virtual string getAdapter() { return _adapter; }
		public virtual string getEnvironment() { return _environment; }
		public virtual string getID() { return _id; }
		public virtual string getType() { return _type; }

		/// <summary>The "Extension" parameter, null without one.</summary>
		public virtual string getExtension()
		{
			java.util.Hashtable p = extractParameters();
			// extractParameters gives null when no parameter was ever added, hence the null check.
			return p == null ? null : (string)p.get("Extension");
		}

		public virtual java.util.Hashtable extractParameters()
		{
			return parameters == null ? null : ParametersServices.extractParameters(parameters.ToString());
		}

		public virtual void addParameter(string iName, string iValue)
		{
			// The first call creates the buffer without a separator, and later calls put '&'
			// first; adding ("a b","x") then ("c","y") gives "a+b=x&c=y".
			if (parameters == null)
				parameters = new java.lang.StringBuffer();
			else if (parameters.length() > 0)
				parameters.append("&");
			parameters.append(EncodeDecodeString.encode(iName)).append("=").append(EncodeDecodeString.encode(iValue));
		}

		public virtual string toStringWithoutParameters()
		{
			return PREFIX + EncodeDecodeString.encode(_adapter) + "/" + EncodeDecodeString.encode(_environment) + "/"
				+ PortalUIDServices.convertID(_adapter, _environment, _id, _type == null || _type.Length == 0 ? null : _type);
		}

		public override string ToString()
		{
			string s = toStringWithoutParameters();
			// The '?' is added only when a parameter exists, so without parameters both string
			// forms are equal.
			return parameters == null || parameters.length() == 0 ? s : s + "?" + parameters;
		}

		public override bool Equals(object o)
		{
			// Parameter order counts: "?a=1&b=2" and "?b=2&a=1" make different UIDs.
			return o is PortalUID && o.ToString().Equals(ToString());
		}

		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}
	}
}
