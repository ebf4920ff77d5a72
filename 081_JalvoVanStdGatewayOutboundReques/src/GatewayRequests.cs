/*
 * Holds request wrappers built from queried records, and Initialize must run first because Select
 * reads the stored session. Refresh clears the list, queries connectors by target name, then for
 * each connector queries the logs whose mapped connector id is that connector's object id. Each
 * log is wrapped together with its connector. Delete and Clone work on the list that Refresh
 * built.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using JalvoVan.Std.Gateway.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Gateway.OutboundRequest
{
	/// <summary>
	/// The queued outbound requests (class TDM_GWPUSH_REQ_LOG) of the connectors registered under
	/// one target name (class TDM_GWCONNECTORS).
	/// </summary>
	[Guid("5E0B7C1D-2A43-4F6B-9C2E-7D1A8B3F4E60")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class GatewayRequests : IGatewayRequests
	{
		private ISmSession	m_smSession = null;
		private ArrayList	m_Requests = new ArrayList();

		public void Initialize(ISmSession smSession)
		{
			m_smSession = smSession;
		}

		/// <summary>
		/// Loads the requests of every connector whose target name is strTargetName, in connector
		/// then request order.
		/// </summary>
		public void Refresh(string strTargetName)
		{
			// Clearing first makes a second Refresh replace the list rather than append to it.
			Clear();
			ISmObjects connectors = Select(DBConstants.Connectors, DBConstants.ConnectorTargetName, strTargetName);
			for (int i = 0; i < connectors.Count; i++)
			{
				ISmObject connector = connectors[i];
				ISmObjects logs = Select(DBConstants.RequestLogs, DBConstants.MappedConnectorID, connector.ObjectId);
				for (int j = 0; j < logs.Count; j++)
				{
					m_Requests.Add(new GatewayRequest(m_smSession, logs[j], connector));
				}
			}
		}

		private ISmObjects Select(string tableName, string attribute, object value)
		{
			ISmClass smClass = m_smSession.MetaInfo.GetInternalSmClass(tableName);
			ISmQuery query = m_smSession.ObjectStore.NewQuery();
			query.QueryDefinition.Roles.Add(smClass.ClassId, "F");
			// The alias "F" has to match the role registered on the line above, or the condition
			// refers to no class.
			query.QueryDefinition.Where.Add("", attribute, "=", value, false, "F");
			query.Run();
			return m_smSession.ObjectStore.ObjectsFromData(query.QueryResult, true);
		}

		public int Count
		{
			get { return m_Requests.Count; }
		}

		public IGatewayRequest this[int index]
		{
			get { return (IGatewayRequest)m_Requests[index]; }
		}

		public void Clear()
		{
			m_Requests.Clear();
		}

		public void Delete(IGatewayRequest request)
		{
			request.Delete();
			// The stored request is deleted before the list entry goes, so if request.Delete
			// throws, the entry stays in the list.
			m_Requests.Remove(request);
		}

		public IEnumerator GetEnumerator()
		{
			return m_Requests.GetEnumerator();
		}

		public object Clone()
		{
			GatewayRequests copy = new GatewayRequests();
			copy.m_smSession = m_smSession;
			// ArrayList.Clone is shallow. The copy gets its own list, so Clear or Delete on one
			// leaves the other's entries in place. Both lists still point at the same request
			// objects and the same session.
			copy.m_Requests = (ArrayList)m_Requests.Clone();
			return copy;
		}
	}
}
