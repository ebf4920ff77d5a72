using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
namespace JalvoVan.Solutions.ElectronicSignature
{
	/// <summary>
	/// This is a class that represents a request process of JalvoVan from perspective of electronic signature.
	/// </summary>
	public class csNonActiveProcess
	{
		//Members follow 
		ISmSession m_smSession = null;
		ISmFlowStore m_flowStore = null;
		ISmFlowProcess m_flowProcess = null;

		//Not completed Nodes 
		ISmNodes m_notCompletedNodes = null;
		
		/// <summary>
		/// Class c'tor, do nothing.
		/// </summary>
		protected csNonActiveProcess()
		{

		}
		/// <summary>
		/// constructor of the class uses when the ISmFLowStore is dosent exsist in caller
		/// </summary>
		/// <param name="currentSession">A session object.</param>
		/// <param name="processClassId">Process class identification number</param>
		/// <param name="processObjectId">Process object intificationnumber</param>
		protected csNonActiveProcess(ISmSession currentSession, short processClassId, int processObjectId)
		{
			m_smSession = currentSession;
			// If the session has no "SmartFlow.SmFlowStore" service, the cast yields null and the
			// next line throws.
			m_flowStore = m_smSession.GetService("SmartFlow.SmFlowStore") as ISmFlowStore;
			m_flowProcess = m_flowStore.RetrieveFlowProcess(processClassId, processObjectId);
		}
		/// <summary>
		/// constructor uses when the ISmFLowStore is exsist in caller
		/// </summary>
		/// <param name="currentSession">A session object.</param>
		/// <param name="SmFlowStore">A JalvoVan FlowStore Object</param>
		/// <param name="processClassId">Process class identification number</param>
		/// <param name="processObjectId">Process object intificationnumber</param>
		public csNonActiveProcess(ISmSession currentSession, ISmFlowStore SmFlowStore, short processClassId, int processObjectId)
		{
			m_smSession = currentSession;
			m_flowStore = SmFlowStore;
			// The caller's store is used for the lookup, which avoids fetching the service from
			// the session again.
			m_flowProcess = m_flowStore.RetrieveFlowProcess(processClassId, processObjectId);
		}
		/// <summary>
		/// This is an JalvoVan node collection of nodes that are still indicates for not completed, aka signatures that are not completed.
		/// </summary>
		public ISmNodes GetAllNonCompletedSignatureNodes
		{
			get
			{
				if (m_notCompletedNodes == null)
				{
					// Only steps whose input-to-task event runs the signature script with an
					// external-task response count as signature steps; the result is cached in
					// m_notCompletedNodes after the first build.
					ISmNodes nodes = GetNodesbyScriptEventAndRespone(Globals.ES_SCRIPT,
						FlowEventsEnum.feInputToTask, ResponseTypeEnum.ResponeExternalTasks); 
					if (nodes == null)
					{
						// With no matching steps the cache stays null, so every later read rescans
						// the flowchart.
						return m_notCompletedNodes;
					}
					for (int i = 0; i < nodes.Count; i++)
					{
						// Steps whose status is anything other than completed are kept as pending
						// signatures.
						if (nodes[i].FlowStatus != NodeStatusEnum.nsCompleted)
						{
							if (m_notCompletedNodes == null)
							{
								// The collection is created lazily, so a caller gets null rather
								// than an empty list when nothing is pending.
								m_notCompletedNodes = SmFlowProcess.FlowStore.NewNodes();
							}
							// Clones are stored, so the cached collection holds snapshots; status
							// changes made later on the live process are not seen through this
							// property.
							m_notCompletedNodes.Add(nodes[i].Clone());
						}
					}
					nodes = null;
				}
				// Returns null, not an empty collection, when no step is pending.
				return m_notCompletedNodes;
			}
		}
		/// <summary>
		/// This is an JalvoVan node collection of all of the request Nodes.
		/// </summary>
		public ISmNodes AllNodes
		{
			get
			{
				return m_flowProcess.Flowchart.Nodes;
			}
		}
		/// <summary>
		/// an internal property, holds SmFlowProcess object that relates to the reqest (aka process).
		/// </summary>
		protected ISmFlowProcess SmFlowProcess
		{
			get
			{
				return m_flowProcess;
			}
			set
			{
				m_flowProcess = value;
			}
		}
		/// <summary>
		/// Session object that is associate to the csProcess instances. 
		/// </summary>
		protected ISmSession SmSession
		{
			get
			{
				return m_smSession;
			}
			set
			{
				m_smSession = value;
			}
		}
		
		/// <summary>
		/// SmFlowStore object that is associate to the csProcess instances.
		/// </summary>
		protected ISmFlowStore SmFlowStore
		{
			get
			{
				return m_flowStore;
			}
			set
			{
				m_flowStore = value;
			}
		}
		/// <summary>
		/// A property that allows the user to get the name of the process.
		/// </summary>
		public string Name
		{
			get
			{
				return SmFlowProcess.Name;
			}
		}
		/// <summary>
		/// Represents a process history object.
		/// </summary>
		public ISmProcessHistory SmProcessHistory
		{
			get
			{
				return SmFlowProcess.ProcessHistory;
			}
		}
		/// <summary>
		/// A process can have object attached to it aka ProcessObjects Attached property, 
		/// because of ISmMultiObject type th objects can include objects with key fields and or not including key fields.
		/// </summary>
		public ISmMultiObjects AttachedObjects
		{
			get
			{
				return m_flowProcess.ObjectsData;
			}
		}

		/// <summary>
		/// This method returns a list of nodes based on script name and event type. 
		/// Every request/process path is divided into nodes, 
		/// without nodes we cant complete a process since the nodes dictetes the order of the pathe itself.
		/// </summary>
		/// <param name="scriptName"> A script name e.g. "ESignature_ES_IsAllSigned..." </param>
		/// <param name="flowEventsEnum"> An JalvoVan enum related to flow events</param>
		/// <param name="responseTypeEnum">An JalvoVan enum related to flow event responses</param>
		/// <returns></returns>
		public SmNodes GetNodesbyScriptEventAndRespone(string scriptName, FlowEventsEnum flowEventsEnum, ResponseTypeEnum responseTypeEnum)
		{
			SmNodes requestNodes = null;
			// AllNodes is read again on every pass and on every index, each time going through
			// Flowchart.Nodes.
			for (int i = 0; i < AllNodes.Count; ++i)
			{
				SmNode node = AllNodes[i];
				string tmp = node.Description;
				// Steps without an event of the given event and response type are skipped.
				ISmFlowEvent flowEvent = node.FlowEvents.get_ItemByEventTypeAndResponseType(flowEventsEnum, responseTypeEnum);
				if (flowEvent != null)
				{
					string tmpScriptName = flowEvent.ScriptName;
					// Script names are compared with ordinal, case-sensitive equality.
					if (scriptName == tmpScriptName)
					{
						if (requestNodes == null)
						{
							requestNodes = SmFlowProcess.FlowStore.NewNodes() as JalvoVan.Std.Interop.JalvoVan.SmartFlow.SmNodes;
						}
						requestNodes.Add(node);
					}
				}
			}
			// Null when no step matches, so callers must check before reading Count.
			return requestNodes;
		}
		/// <summary>
		/// This function gets a node description and returns the NodeId of the Node which holds the Description.
		/// </summary>
		/// <param name="description">Description of a node</param>
		/// <returns>
		/// -1 if no node found
		/// -2 if more then one node found
		/// </returns>
		public int GetNodeByDescription(string description)
		{
			int nodeID = -1;
			if (AllNodes != null)
			{
				for (int k = 0; k < AllNodes.Count; k++)
				{
					// Descriptions must match exactly; two matches return -2 at once, without
					// scanning the rest.
					if (AllNodes[k].Description == description)
					{
						if (nodeID == -1)
						{
							// The ObjectID of the first match is kept so that a second match can
							// be detected.
							nodeID = AllNodes[k].ObjectID;
						}
						else
						{
							return -2;
						}
					}
				}
			}
			return nodeID;
		}
		/// <summary>
		/// This class returns weather a process is ended or not
		/// </summary>
		public bool ProcessEnded
		{
			get
			{
				// Only cancelled or terminated counts as ended; a process that finished normally
				// reports false here.
				if (m_flowProcess.Status == FlowProcessStatusEnum.fpsCanceled 
					|| m_flowProcess.Status == FlowProcessStatusEnum.fpsTerminated)
				{
					return true;
				}
				return false;
			}
		}
	}
}
