/*
 * Serializes a reported object to XML and hands it to an outbound connector once for each active
 * mapping record that matches the event. Both public entry points lead to one private ReportEvent,
 * which reads every mapping row, tests each against the operation, command and class, then builds
 * XML and may run a named script on it. Initialize supplies the session behind every lookup and
 * the mapped filters, so it must run before any event is reported.
 */
using System;
using System.Runtime.InteropServices;
using JalvoVan.Std.Gateway.Infrastructure;
using JalvoVan.Std.Gateway.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayHelper;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayInternalInterfaces;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayObjectsStore;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayInternalPull;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Gateway.Sync
{
	[Guid("3F706C75-38A4-43e0-A9DF-C3426FF1794D")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]	
	public class GatewaySync:IGatewaySync
	{
		private ISmSession						m_smSession = null;
		private MiniEventLog					m_eventLog = null;
		private CoSmGatewayPullMappedFilters	m_MappedFilters = null;

		public GatewaySync()
		{
			// The log exists from construction, before Initialize, and its source name is the
			// runtime type's full name.
			m_eventLog = new MiniEventLog(GetType().FullName);
		}

		void IGatewaySync.Initialize(ISmSession smSession)
		{
			m_smSession = smSession;
			// The filter set is built against this session, and its Count later decides whether
			// serialization applies filtering at all.
			m_MappedFilters = new CoSmGatewayPullMappedFiltersClass();
			((ISmGatewayPullMappedFilters)m_MappedFilters).Construct((SmSession)m_smSession);
		}

		void IGatewaySync.ReportEvent(IOutboundConnector Connector,int	OperationID,short ClassID,int ObjectID)
		{
			// An empty command name makes ReportEvent ignore the mapping's command column.
			ReportEvent(Connector,OperationID,System.String.Empty,ClassID,ObjectID);
		}
		void IGatewaySync.ReportEventByCommand(IOutboundConnector Connector, string CommandName, short ClassID,int ObjectID)
		{
			// Operation ID 0 turns off operation matching, because ReportEvent treats any value of
			// 0 or less as matching every row.
			ReportEvent(Connector,0,CommandName,ClassID,ObjectID);
		}

		private void ReportEvent(IOutboundConnector Connector,int OperationID,string CommandName,short ClassID,int ObjectID)
		{
			try
			{
				ISmClass ClassObj = ((ISmMetaInfo)m_smSession.MetaInfo).get_SmClass(ClassID);
				ISmObject obj = m_smSession.ObjectStore.RetrieveObject(ClassID,ObjectID);

				// Setup serializer
				ISmGatewayObjectsStoreRaw objStore = new SmGatewayObjectsStoreClass();
				ISmGatewayRawObjectsStore rawObjStore = (ISmGatewayRawObjectsStore)objStore;
				rawObjStore.Init(null,null);

				// Search for mapping
				ISmClass clsInternalNames = ((ISmMetaInfo)m_smSession.MetaInfo).GetInternalSmClass(DBConstants.MappedOperationClass);
				ISmSimpleQuery Query = m_smSession.ObjectStore.NewSimpleQuery();
				string Select = string.Format("SELECT * FROM {0}",clsInternalNames.ClassId);
				Query.SelectStatement = Select;
				Query.ColumnNameMode = ColumnNameModeEnum.cnmInternal;
				Query.Run();
				ISmRecordList rl = Query.QueryResult;
				int i = rl.RecordCount;
				int FilterCount = m_MappedFilters.Count;
				for(int j=0;j<i;j++)
				{
					ISmObject mappedObj = m_smSession.ObjectStore.ObjectFromData(rl.GetRecord(j),true);
					bool Active = mappedObj.Data.get_ValueAsBoolean(DBConstants.MappedActive);
					if (Active)
					{
						short OperationIDMap = mappedObj.Data.get_ValueAsSmallInt(DBConstants.MappedOperationID);
						string CommandNameMap = mappedObj.Data.get_ValueAsString(DBConstants.MappedCommandName);
						// Example: OperationID 7 with an empty CommandName matches rows whose
						// operation ID is 7, whatever their command name.
						if ((0>=OperationID || OperationID == OperationIDMap) && (System.String.Empty == CommandName || CommandName == CommandNameMap))
						{
							short ClassIDMap = mappedObj.Data.get_ValueAsSmallInt(DBConstants.MappedClassID);
							// A mapping on a parent class also covers objects of its child
							// classes.
							if (ClassObj.ClassId == ClassIDMap || ClassObj.ChildOf(ClassIDMap))
							{
								// Set Object Store Filter
								short LinkType = mappedObj.Data.get_ValueAsSmallInt(DBConstants.MappedLinkType);
								rawObjStore.ObjectStoreFilter = (ObjectStoreFilterEnum)(LinkType + 1);
								short LinkDepth = mappedObj.Data.get_ValueAsSmallInt(DBConstants.MappedLinkDepth);
								// Add the object to the store
								if (0==FilterCount)
								{
									rawObjStore.Objects.AddFromSmObject(obj,LinkDepth);
								}
								else
								{
									rawObjStore.Objects.AddFromSmObjectWithFilter(obj,m_MappedFilters,LinkDepth);
								}
								// Get XML of object
								string XMLObj = rawObjStore.XML;
								// Clearing after reading the XML keeps each match's output free of
								// objects added for earlier matches.
								rawObjStore.Objects.Clear();
								ISmStrings Strings = m_smSession.NewSmStrings();
								Strings.Add(XMLObj);
								// Execute script
								string ScriptName = mappedObj.Data.get_ValueAsString(DBConstants.MappedScriptName);
								if (null!=ScriptName && System.String.Empty != ScriptName.Trim())
								{
									ISmGatewayScriptHelper ScriptHelper = new SmGatewayScriptHelperClass();
									ScriptHelper.RunScript(ScriptName,(SmStrings)Strings,(SmSession)m_smSession);
								}
								// Process data using connector
								Connector.ProcessData(Strings[0]);
							}
						}
					}
				}
			}
			catch(System.SystemException ex)
			{
				m_eventLog.LogError(ex);
			}
		}
	}
}
