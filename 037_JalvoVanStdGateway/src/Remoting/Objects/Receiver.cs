/*
 * Remoting endpoint that accepts XML updates and applies them through a COM inbound processor.
 * Init ignores the helper it is given and creates and initializes its own processor. SubmitUpdate
 * parses the XML with GatewayObjectsReader. When that yields objects, it brackets them between
 * StartProcessing and FinishProcessing, passing each through ProcessObject and logging its class
 * name.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Remoting.Channels;
using JalvoVan.Std.Gateway.Service.Interfaces;
using JalvoVan.Std.Gateway.Constants;
using JalvoVan.Std.Gateway.Infrastructure;
using JalvoVan.Std.Gateway.Helper;
using JalvoVan.Std.Gateway.XmlUtilities;
using System.Xml.XPath;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayObjectsStore;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayInboundProcessor;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayInternalInterfaces;

namespace JalvoVan.Std.Gateway.Remoting.Objects
{
	public sealed class Receiver :
		MarshalByRefObject, IReceiver, IRemotingObject
	{
		private SmGatewayInboundProcessor m_InboundProcessor = null;
		private MiniEventLog m_eventLog;

		public Receiver()
		{
			m_eventLog = new MiniEventLog("JalvoVan Gateway Service");
		}

		#region IRemotingObject Members

		void IRemotingObject.Init(SmartHelper objSmartHelper)
		{
			// Each Receiver creates its own processor and initializes it with two null arguments
			// before the object is published.
			m_InboundProcessor = new SmGatewayInboundProcessorClass();
			((ISmGatewayInboundProcessorRaw)m_InboundProcessor).Init(null, null);
		}
		//---------------------End of Receiver::Init---------------------

		#endregion

		[EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted=true)]
		public override object InitializeLifetimeService()
		{
			// A null lease keeps the published instance alive for the life of the hosting
			// application domain.
			return null;
		}
		//---------------------End of Receiver::InitializeLifetimeService---------------------

		#region IReceiver Members

		void IReceiver.SubmitUpdate(string updateXml, string source)
		{
			int nObjects = 0;
			try
			{
				//------------Create Objects From String-------------
				GatewayObjectsReader objCreator = new GatewayObjectsReader();
				ISmGatewayRawObjects executableObjects = objCreator.Read(updateXml);
				//---------------------------------------------------

				nObjects = executableObjects.Count;

				// An update with no objects returns before StartProcessing, so start and finish
				// are called only when there is work.
				if (0 >= nObjects)
					return;

				((ISmGatewayInboundProcessorRaw)m_InboundProcessor).StartProcessing();

                for (int i = 0; i < nObjects; i++)
				{
					//---------------Try and Execute-------------------
					object o = executableObjects[i];
					// Items that do not implement ISmGatewayRawObject are skipped silently. The
					// rest are cast to ISmGatewayObjectRaw, the interface ProcessObject takes.
					ISmGatewayRawObject obj = o as ISmGatewayRawObject;
					if (obj != null){
						((ISmGatewayInboundProcessorRaw)m_InboundProcessor).ProcessObject((ISmGatewayObjectRaw)obj);
						m_eventLog.LogInformation("Receiver::SubmitUpdate on class:" + 
							obj.ClassName +
								". Invoked from " + source);
					}

                }
				((ISmGatewayInboundProcessorRaw)m_InboundProcessor).FinishProcessing();

			}
			catch (BaseGatewayException e)
			{
				// Only BaseGatewayException is caught here. Other exceptions, such as the plain
				// Exception the reader throws on unexpected nodes, reach the remote caller.
				m_eventLog.LogError(e);
			}
		}
		//----------------------end of IReceiver::SubmitUpdate-------------------


        private void InboundProcessor_OnStateChange(JalvoVan.Std.Interop.JalvoVan.SmartGatewayInboundProcessor.SmartGatewayInboundProcessorStateEnum OldState, JalvoVan.Std.Interop.JalvoVan.SmartGatewayInboundProcessor.SmartGatewayInboundProcessorStateEnum NewState)
		{
		}

		private void InboundProcessor_OnObjectNotMapped(string ObjectIdentity)
		{
		}

		private void InboundProcessor_OnProcessObjectFailure(string ObjectIdentity, string FailureDescription)
		{
		}

		private void InboundProcessor_OnProcessObjectSuccess(string ObjectIdentity)
		{
		}

		#endregion
	}
}
