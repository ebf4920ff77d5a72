/*
 * Remoting endpoint that answers update and object requests by forwarding them to the SmartHelper
 * handed over in Init. It logs an information entry whenever the result is non-empty. A
 * BaseGatewayException from the helper is logged and the caller gets null.
 */
using System;
using System.IO;
using System.Collections;
using System.Security.Permissions;
using JalvoVan.Std.Gateway.Service.Interfaces;
using JalvoVan.Std.Gateway.Infrastructure;
using JalvoVan.Std.Gateway.Helper;

namespace JalvoVan.Std.Gateway.Remoting.Objects
{
	public sealed class Broker :
			MarshalByRefObject, IBroker, IRemotingObject
	{
		private SmartHelper m_objSmartHelper = null;
		private MiniEventLog m_eventLog;

		public Broker()
		{
			m_eventLog = new MiniEventLog("JalvoVan Gateway Service");
		}
		//---------------------End of Broker::Broker---------------------

		[EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted=true)]
		public override object InitializeLifetimeService()
		{
			// A null lease means the published instance is not released when a lease expires; it
			// lives as long as the hosting application domain.
			return null;
		}
		//---------------------End of Broker::InitializeLifetimeService---------------------

		#region IRemotingObject Members

		void IRemotingObject.Init(SmartHelper objSmartHelper)
		{
			// Must run before any IBroker call; SmartGatewayService calls it before publishing the
			// object.
			m_objSmartHelper = objSmartHelper;
		}
		//---------------------End of Broker::Init---------------------

		#endregion

		#region IBroker Members

        ArrayList IBroker.RetrieveUpdates(string source, int maxRequests)
		{
			ArrayList	updates = null;
			try
			{
                updates = m_objSmartHelper.RetrieveUpdates(source, maxRequests);
				if (updates != null && (0 < updates.Count) )
				{
					m_eventLog.LogInformation(
						"Broker::RetrieveUpdates(" + 
						updates.Count.ToString() + 
						") Invoked from " + source);
				}
			}
			catch(BaseGatewayException e)
			{
				m_eventLog.LogError(e);
			}

			return updates;
		}
		//---------------------end of IBroker::RetrieveUpdates-------------------

		Stream IBroker.RetrieveObject(string xml, short outFilter, int linksDepth, string source)
		{
			Stream	objectXml = null;
			try
			{
				objectXml = m_objSmartHelper.RetrieveObject(xml, outFilter, linksDepth, source);

				// Only non-empty streams are logged, together with their length and the
				// caller-supplied source.
				if (objectXml != null && 0 < objectXml.Length)
				{
					m_eventLog.LogInformation(
						"Broker::RetrieveObject(" + 
						objectXml.Length.ToString() + 
						") Invoked from " + source);
				}

			}
			catch (BaseGatewayException e)
			{
				m_eventLog.LogError(e);
			}

			return objectXml;
		}
		//----------------------end of IBroker::RetrieveObject-------------------

		#endregion
	}
}
