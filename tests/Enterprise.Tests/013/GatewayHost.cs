// Test host for the gateway parts (013, 037, 081): a PLM stand-in session with an item class, its
// sub class and the gateway's mapping, connector and request-log classes; SQL is answered from the
// in-memory store, as the PLM database would. RecordingConnector is an outbound connector that keeps
// what it is handed.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using JalvoVan.Std.Gateway.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace Enterprise.Tests.Part013
{
	public static class GatewayHost
	{
		/// <summary>
		/// These class ids are used by every gateway test; Assembly is defined with Part as its
		/// parent, which lets rules for Part match Assembly objects.
		/// </summary>
		public const short Part = 100, Assembly = 101, MapOper = 900, Connectors = 901, RequestLog = 902;

		public static SmSessionClass Session()
		{
			SmSessionClass s = new SmSessionClass();
			SmMetaInfoClass m = s.MetaInfoObject;
			m.DefineClass(Part, "Part", "TN_PART", ClassTypeEnum.SM_CLASS_TYPE_PARENT).AddAttribute("NAME", SmDataTypesEnum.SM_DT_STRING, 40);
			m.DefineClass(Assembly, "Assembly", "TN_ASSEMBLY", ClassTypeEnum.SM_CLASS_NORMAL, Part);
			m.DefineClass(MapOper, "Mapped operation", "TDM_GWPUSH_MAP_OPER", ClassTypeEnum.SM_CLASS_NORMAL);
			m.DefineClass(Connectors, "Connectors", "TDM_GWCONNECTORS", ClassTypeEnum.SM_CLASS_NORMAL);
			m.DefineClass(RequestLog, "Request log", "TDM_GWPUSH_REQ_LOG", ClassTypeEnum.SM_CLASS_NORMAL);
			// The handler reads only the last space-separated token of the SQL, which must parse
			// as a short class id, and returns every object of that class under role F. The
			// parameters are ignored, and a statement that does not end in a number throws.
			s.SqlHandler = (sql, parameters) =>
			{
				ISmQuery query = s.ObjectStore.NewQuery();
				query.QueryDefinition.Roles.Add(short.Parse(sql.Substring(sql.LastIndexOf(' ') + 1)), "F");
				query.Run();
				return query.QueryResult;
			};
			return s;
		}

		/// <summary>
		/// namesAndValues alternates attribute names and values; an odd count reads past the end
		/// and throws. The object is inserted with the store's default behavior.
		/// </summary>
		public static ISmObject Add(ISmSession s, short classId, params object[] namesAndValues)
		{
			ISmObject o = s.ObjectStore.NewObject(classId);
			for (int i = 0; i < namesAndValues.Length; i += 2)
				o.set_Value((string)namesAndValues[i], namesAndValues[i + 1]);
			o.InsertEx(s.ObjectStore.DefaultBehavior);
			return o;
		}

		/// <summary>An active push rule of TDM_GWPUSH_MAP_OPER.</summary>
		public static ISmObject Rule(ISmSession s, short operationId, string command, short classId, int connectorId = 0, string outputAddress = "")
		{
			// Link type, link depth and script are fixed at zero or empty, and the connector id
			// defaults to 0; tests that need an inactive rule update TDM_ACTIVE afterwards.
			return Add(s, MapOper, "TDM_ACTIVE", 1, "TDM_OPERATION_ID", operationId, "TDM_COMMAND_NAME", command,
				"TDM_CLASS_ID", classId, "TDM_CONNECTOR_ID", connectorId, "TDM_LINK_TYPE", 0, "TDM_LINK_DEPTH", 0,
				"TDM_SCRIPT_NAME", "", "TDM_OUTPUT_ADDRESS", outputAddress);
		}
	}

	[ComVisible(true)]
	[Guid("0C5A7E21-3F19-4B8D-A6E2-5D4C3B2A1F09")]
	public class RecordingConnector : IOutboundConnector
	{
		/// <summary>
		/// The list is static and shared by every instance, so tests clear it first, as the sync
		/// tests do in their constructor; the lock guards additions from several threads.
		/// </summary>
		public static readonly List<string> Received = new List<string>();

		public int ObjectID { get { return 0; } }
		public string Name { get { return "Recording"; } }
		public string Description { get { return string.Empty; } }
		public string ProgID { get { return GetType().FullName; } }
		public Guid CLSID { get { return GetType().GUID; } }
		public string TargetName { get { return "Sync"; } }
		public bool Initialize(ISmSession smSession) { return true; }
		/// <summary>
		/// The source is cast to string, so any other type handed in throws; success is reported
		/// otherwise.
		/// </summary>
		public bool ProcessData(object source) { lock (Received) Received.Add((string)source); return true; }
		public void MapParamters(int nMapOperID) { }
		public void RemapParamters(int nMapOperID) { }
		public void UnmapParamters(int nMapOperID) { }
	}
}
