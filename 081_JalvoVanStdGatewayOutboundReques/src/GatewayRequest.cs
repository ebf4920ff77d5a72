using System;
using System.Runtime.InteropServices;
using JalvoVan.Std.Gateway.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Gateway.OutboundRequest
{
	/// <summary>
	/// One row of the request log: the object an event was raised on, the mapped operation's
	/// operation or command, link filter and depth, connector and output address, and its status.
	/// </summary>
	[Guid("9C3F2B8E-61D4-4A7B-8E05-3B2D7C9A1F44")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class GatewayRequest : IGatewayRequest
	{
		private ISmSession			m_smSession = null;
		private ISmObject			m_smRequest = null;
		private ISmObject			m_smConnector = null;
		private IOutboundConnector	m_Connector = null;

		public GatewayRequest()
		{
		}

		internal GatewayRequest(ISmSession smSession, ISmObject smRequest, ISmObject smConnector)
		{
			m_smSession = smSession;
			m_smRequest = smRequest;
			m_smConnector = smConnector;
		}

		/// <summary>
		/// Builds a new request (status rsNew) for smObject from the mapped operation; Save queues it.
		/// </summary>
		public void Initialize(ISmSession smSession, ISmObject smObject, ISmObject smMappedOperationObject)
		{
			m_smSession = smSession;
			ISmClass smClass = smSession.MetaInfo.GetInternalSmClass(DBConstants.RequestLogs);
			m_smRequest = smSession.ObjectStore.NewObject(smClass.ClassId);
			string command = Convert.ToString(smMappedOperationObject.get_Value(DBConstants.ReqCommandName));
			m_smRequest.set_Value(DBConstants.ReqClassID, smObject.ClassId);
			m_smRequest.set_Value(DBConstants.ReqObjectID, smObject.ObjectId);
			m_smRequest.set_Value(DBConstants.ReqOperationID, smMappedOperationObject.get_Value(DBConstants.MappedOperationID));
			m_smRequest.set_Value(DBConstants.ReqCommandName, command);
			m_smRequest.set_Value(DBConstants.ReqType, (int)(command.Length > 0 ? ReqTypeEnum.rtCommand : ReqTypeEnum.rtOperation));
			foreach (string name in new string[] { DBConstants.MappedConnectorID, DBConstants.LinkType, DBConstants.LinkDepth, DBConstants.ReqOutputAddress })
			{
				m_smRequest.set_Value(name, smMappedOperationObject.get_Value(name));
			}
			Status = RequestStatusEnum.rsNew;
		}

		public void Save()
		{
			if (0 == m_smRequest.ObjectId)
				m_smRequest.InsertEx(m_smSession.ObjectStore.DefaultBehavior);
			else
				m_smRequest.UpdateEx(m_smSession.ObjectStore.DefaultBehavior);
		}

		public void Delete()
		{
			m_smRequest.DeleteEx(m_smSession.ObjectStore.DefaultBehavior);
		}

		public RequestStatusEnum Status
		{
			get { return (RequestStatusEnum)Convert.ToInt32(m_smRequest.get_Value(DBConstants.Status)); }
			set { m_smRequest.set_Value(DBConstants.Status, (int)value); }
		}

		public short RequestedClassId
		{
			get { return Convert.ToInt16(m_smRequest.get_Value(DBConstants.ReqClassID)); }
		}

		public int RequestedObjectId
		{
			get { return Convert.ToInt32(m_smRequest.get_Value(DBConstants.ReqObjectID)); }
		}

		public short RequestedOperationId
		{
			get { return Convert.ToInt16(m_smRequest.get_Value(DBConstants.ReqOperationID)); }
		}

		public string RequestedCommandName
		{
			get { return Convert.ToString(m_smRequest.get_Value(DBConstants.ReqCommandName)); }
		}

		public ReqTypeEnum RequestedType
		{
			get { return (ReqTypeEnum)Convert.ToInt32(m_smRequest.get_Value(DBConstants.ReqType)); }
		}

		/// <summary>
		/// The connector registered under the connector row's CLSID (TDM_GUID), created once and
		/// initialized with the session.
		/// </summary>
		public IOutboundConnector Connector
		{
			get
			{
				if (null == m_Connector && null != m_smConnector)
				{
					Guid clsid = new Guid(Convert.ToString(m_smConnector.get_Value(DBConstants.MappedConnectorGUID)));
					m_Connector = (IOutboundConnector)Activator.CreateInstance(ConnectorType(clsid));
					m_Connector.Initialize(m_smSession);
				}
				return m_Connector;
			}
		}

		/// <summary>
		/// The managed class carrying clsid (as regasm registers it) among the loaded assemblies, else
		/// the COM class registered under clsid (Windows only).
		/// </summary>
		private static Type ConnectorType(Guid clsid)
		{
			foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in assembly.GetTypes())
					if (t.GUID == clsid && typeof(IOutboundConnector).IsAssignableFrom(t))
						return t;
			if (PlatformID.Win32NT == Environment.OSVersion.Platform)
				return Type.GetTypeFromCLSID(clsid, true);
			throw new COMException("Class not registered: " + clsid.ToString("B"), unchecked((int)0x80040154));
		}

		public short HierarchicalLinksDeep
		{
			get { return Convert.ToInt16(m_smRequest.get_Value(DBConstants.LinkDepth)); }
		}

		public OutputFilterEnum OutputFilter
		{
			get { return (OutputFilterEnum)Convert.ToInt32(m_smRequest.get_Value(DBConstants.LinkType)); }
		}

		public IConfigProperties OutputAddress
		{
			get { return new ConfigProperties(Convert.ToString(m_smRequest.get_Value(DBConstants.ReqOutputAddress))); }
		}
	}
}
