/*
 * Converts identifiers to and from an encoded string form chosen by adapter name, and parses a UID
 * string into a PortalUID. convertID encodes an id and optionally appends "." plus the type. For
 * the adapter "Classic VPM1", ids of fixed lengths are encoded field by field and joined with '#'.
 * extractID reverses this by stripping the type suffix, rejoining the '#' segments and decoding.
 * convertToUID splits a UID string into adapter, source, id, type and a '?' query, decodes each
 * part (routing "Classic VPM1" ids through extractID), and builds the PortalUID. The only shared
 * state is the trace monitor.
 */
using System;
using java.lang;
using java.util;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.utils;

namespace com.quavanex.PPRNBbase.uid
{
	public class PortalUIDServices
	{
		/// <summary>
		/// Registered once when the class loads; getType and convertToUID write their parsing steps
		/// to it.
		/// </summary>
		static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBbase");
		public static string convertID(string adapter, string environment, string id, string type)
		{
			string tmp;
			tmp = null;
			// A null id or adapter is logged to the console and yields null, while a null type
			// only omits the suffix.
			if (id == null || adapter == null)
			{
				System.Console.Out.WriteLine("convertInPortalid id[" + id + "] Adapter=[" + adapter + "]");
				return null;
			}
			if ("Classic VPM1".Equals(adapter))
			{
				// A 66-character id is cut into fields of 8, 8, 18, 16 and 16 characters
				// (8+8+18+16+16=66), and each field is encoded separately.
				if (id.Length == 66)
				{
					tmp = EncodeDecodeString.encode(id.Substring(0, 8)) + "#";
					tmp = tmp + EncodeDecodeString.encode(id.Substring(8, 8)) + "#";
					tmp = tmp + EncodeDecodeString.encode(id.Substring(16, 18)) + "#";
					tmp = tmp + EncodeDecodeString.encode(id.Substring(34, 16)) + "#";
					tmp = tmp + EncodeDecodeString.encode(id.Substring(50, 16));
				}
				else if (id.Length == 82)
				{
					// An 82-character id uses the same five fields plus a sixth of 16 (66+16=82);
					// any other length is encoded whole, with no '#'.
					tmp = EncodeDecodeString.encode(id.Substring(0, 8)) + "#";
					tmp = tmp + EncodeDecodeString.encode(id.Substring(8, 8)) + "#";
					tmp = tmp + EncodeDecodeString.encode(id.Substring(16, 18)) + "#";
					tmp = tmp + EncodeDecodeString.encode(id.Substring(34, 16)) + "#";
					tmp = tmp + EncodeDecodeString.encode(id.Substring(50, 16)) + "#";
					tmp = tmp + EncodeDecodeString.encode(id.Substring(66, 16));
				}
				else
				{
					tmp = EncodeDecodeString.encode(id);
				}
			}
			else
			{
				tmp = EncodeDecodeString.encode(id);
			}
			if (type != null)
			{
				// encodeType turns dots in the type into '*', so the type adds no '.' that would
				// confuse the LastIndexOf('.') split in extractID and splitIDAndType.
				return tmp + "." + PortalUIDServices.encodeType(type);
			}
			return tmp;
		}

		/// <summary>
		/// iVal true means iCvtId still carries a trailing ".type" that must be cut off before
		/// decoding.
		/// </summary>
		public static string extractID(string iAdapter, string iCvtId, bool iVal)
		{
			if (iCvtId == null)
			{
				return null;
			}
			if ("Classic VPM1".Equals(iAdapter))
			{
				if (iVal)
				{
					int idx;
					idx = iCvtId.LastIndexOf('.');
					if (idx != -1)
					{
						iCvtId = iCvtId.Substring(0, idx);
					}
				}
				// With no '#' present, the string is decoded once, and if that result still has no
				// '#' it is the answer; otherwise the '#'-separated text is rejoined and decoded
				// again below.
				if (iCvtId.IndexOf('#') == -1)
				{
					iCvtId = EncodeDecodeString.decode(iCvtId);
					if (iCvtId.IndexOf('#') == -1)
					{
						return iCvtId;
					}
				}
				StringTokenizer st;
				st = new StringTokenizer(iCvtId, "#");
				string res;
				res = "";
				// StringTokenizer drops the '#' delimiters and skips empty tokens, so "a#b##c"
				// becomes "abc" before the final decode.
				while (st.hasMoreTokens())
				{
					string tok;
					tok = st.nextToken();
					res += tok;
				}
				return EncodeDecodeString.decode(res);
			}
			// Adapters other than "Classic VPM1" have no segments: the id is decoded whole, after
			// removing the type suffix if iVal is set.
			if (iVal)
			{
				return PortalUIDServices.splitIDAndType(iCvtId);
			}
			return EncodeDecodeString.decode(iCvtId);
		}

		/// <summary>
		/// Returns "" instead of null for a null string or one that fails PortalUID.isUIDFormat.
		/// </summary>
		public static string getType(string iPortalUIDString)
		{
			_trace.traceText("getType[" + iPortalUIDString + "]");
			if (iPortalUIDString != null && PortalUID.isUIDFormat(iPortalUIDString))
			{
				PortalUID uid;
				uid = PortalUID.getPortalUID(iPortalUIDString);
				return uid.getType();
			}
			return "";
		}
		/// <summary>
		/// Returns null unless the string passes isUIDFormat and, after the first four characters,
		/// contains at least two '/'; for example "A/S/ID.T" gives adapter "A", source "S", id
		/// "ID", type "T".
		/// </summary>
		public static PortalUID convertToUID(string data)
		{
			PortalUID getUID;
			getUID = null;

			if (PortalUID.isUIDFormat(data))
			{
				int N;
				N = data.IndexOf('?');
				string parameters;
				parameters = null;
				// Everything after the first '?' is kept raw, not decoded, as the parameters.
				if (N != -1)
				{
					parameters = data.Substring(N + 1);
					data = data.Substring(0, N);
				}

				string s_adapter;
				string s_source;
				s_adapter = null;
				s_source = null;

				data = data.Substring(4);
				_trace.traceText ("getUID _uid(0)=" + data);
				int idx1;
				idx1 = data.IndexOf('/');
				int idx2;
				idx2 = -1;
				if (idx1 != -1)
				{
					s_adapter = data.Substring(0, idx1);
					data = data.Substring(idx1 + 1);
					_trace.traceText ("s_adapter=" + s_adapter);
					idx2 = data.IndexOf ('/');
					if (idx2 != -1)
					{
						s_source = data.Substring(0, idx2);
					}
					_trace.traceText ("s_source=" + s_source);
				}
				_trace.traceText("idx1=" + idx1 + " idx2=" + idx2);
				if ((idx1 != -1) && (idx2 != -1))
				{
					string st;
					st = data.Substring(idx2 + 1);
					string type;
					type = "";
					idx1 = st.LastIndexOf('.');
					string s_id;
					s_id = st;
					// The split is at the last '.', so any earlier dots stay in the id; with no
					// dot the type is "".
					if (idx1 != -1)
					{
						type = st.Substring(idx1 + 1);
						s_id = st.Substring(0, idx1);
					}
					_trace.traceText ("convertToUID _id=" + s_id + " _type=" + type);
					string my_s_adapter;
					my_s_adapter = EncodeDecodeString.decode(s_adapter);
					string my_s_id;
					my_s_id = null;

					// The adapter is decoded before this comparison, and extractID runs with iVal
					// false because the type has already been removed.
					if ("Classic VPM1".Equals(my_s_adapter))
						my_s_id = extractID(my_s_adapter, s_id, false);
					else
						my_s_id = EncodeDecodeString.decode(s_id);

					getUID = PortalUID.getPortalUID(my_s_adapter, EncodeDecodeString.decode(s_source), my_s_id, EncodeDecodeString.decode(type));
					if (parameters != null)
					{
						getUID.parameters = new StringBuffer(parameters);
					}
				}
			}
			return getUID;
		}
		/// <summary>
		/// The part before the last '.' is decoded; with no '.', the whole string is decoded.
		/// </summary>
		static string splitIDAndType(string cvt_id)
		{
			int idx;
			idx = cvt_id.LastIndexOf('.');
			if (idx != -1)
			{
				return EncodeDecodeString.decode(cvt_id.Substring(0, idx));
			}
			return EncodeDecodeString.decode(cvt_id);
		}
		/// <summary>
		/// For example, "a.b" becomes "a*b"; null or dot-free types are returned unchanged.
		/// </summary>
		static string encodeType(string type)
		{
			if (type != null && type.IndexOf('.') != -1)
			{
				return type.Replace('.', '*');
			}
			return type;
		}
	}
}
