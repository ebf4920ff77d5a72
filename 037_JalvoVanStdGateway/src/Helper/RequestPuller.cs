/*
 * Processes queued gateway requests in batches and reports each one to the sync layer. The
 * constructor keeps the shared request collection and builds a GatewaySync bound to the given
 * session. PullForRequests takes a single object parameter, which fits the TimerCallback and
 * WaitCallback delegate shape. It waits on an AutoResetEvent, copies the current requests under a
 * lock on the collection, then walks the copy outside that lock. Each request's status decides
 * whether it is reported, deleted or skipped, and the event is set again on exit so the next pass
 * can start.
 */
using System;
using System.Collections;
using System.Threading;
using JalvoVan.Std.Gateway.Constants;
using JalvoVan.Std.Gateway.Infrastructure;
using JalvoVan.Std.Gateway.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Gateway.Sync;

namespace JalvoVan.Std.Gateway.Helper
{
	public class RequestPuller
	{
		private IGatewaySync m_objGatewaySync;

		private IGatewayRequests m_objGatewayRequests;

		private MiniEventLog m_eventLog;

		public RequestPuller(IGatewayRequests objGatewayRequests, 
							 ISmSession smSession)
		{
			m_eventLog = new MiniEventLog("JalvoVan Gateway Service");
			try
			{
				m_objGatewayRequests = objGatewayRequests;

				// A null collection throws here. NullReferenceException is a SystemException, so
				// the catch logs it and the instance is built with no GatewaySync.
				if (m_objGatewayRequests == null)
					throw new NullReferenceException();

                m_objGatewaySync = new GatewaySync();
                m_objGatewaySync.Initialize(smSession);
            }
			catch (SystemException e)
			{
				m_eventLog.LogError(e);
			}
		}
		//---------------------End of RequestPuller::RequestPuller---------------------


        public void PullForRequests(Object objAutoFinishEvent)
        {
            // Serializes overlapping calls on the same instance, so two passes never walk the
            // requests at the same time.
            lock (this)
            {
                AutoResetEvent autoFinishEvent;

                autoFinishEvent = (AutoResetEvent)objAutoFinishEvent;

                try
                {
                    // Blocks until the event is signalled. The finally block sets it again, so the
                    // event must start signalled or be set elsewhere, or the first pass never
                    // runs.
                    autoFinishEvent.WaitOne();

                    int nRequests = 0;
                    ArrayList requests = null;

                    try
                    {
                        // Other users that lock this collection object are kept out while it is
                        // cleared, refreshed and copied. The copy lets the reporting loop below
                        // run without holding this lock.
                        lock (m_objGatewayRequests)
                        {
                            m_objGatewayRequests.Clear();

                            m_objGatewayRequests.Refresh(SmartGatewayConstants.RequestTypeUriSync);
                            nRequests = m_objGatewayRequests.Count;

                            requests = new ArrayList(nRequests);
                            for (int i = 0; i < nRequests;++i)
                            {
                                requests.Add(m_objGatewayRequests[i]);
                            }
                        }

                        for (int i = 0; i < nRequests; ++i)
                        {
                            //-------Get Request for Execute--------
                            IGatewayRequest objGatewayRequest = (IGatewayRequest)requests[i];
                            RequestStatusEnum enmStatus = objGatewayRequest.Status;
                            switch (enmStatus)
                            {
                                case RequestStatusEnum.rsNew:
                                case RequestStatusEnum.rsCanReproduce:
                                    objGatewayRequest.Status = RequestStatusEnum.rsInWork;
                                    objGatewayRequest.Save();
                                    break;
                                // Requests already in work fall through and are reported again on
                                // every pass until they are deleted or marked failed.
                                case RequestStatusEnum.rsInWork:
                                    break;
                                // Finished requests are only removed. Failed and unknown statuses
                                // are left in the store and are not reported by this method.
                                case RequestStatusEnum.rsSuccess:
                                    objGatewayRequest.Delete();
                                    continue;
                                case RequestStatusEnum.rsFail:
                                    continue;
                                default:
                                    continue;
                            }

                            //---------------------------------------



                            //-----------report Event to the Sync interface---------
                            try
                            {
                                string command = objGatewayRequest.RequestedCommandName;
                                // A non-empty command name selects the command-based report;
                                // otherwise the numeric operation id is sent, cast to int.
                                if (command != null && command.Length > 0)
                                {
                                    m_objGatewaySync.ReportEventByCommand(
                                                            objGatewayRequest.Connector,
                                                            command,
                                                            objGatewayRequest.RequestedClassId,
                                                            objGatewayRequest.RequestedObjectId);
                                }
                                else
                                {    
                                    m_objGatewaySync.ReportEvent(
                                                            objGatewayRequest.Connector,
                                                            (int)objGatewayRequest.RequestedOperationId,
                                                            objGatewayRequest.RequestedClassId,
                                                            objGatewayRequest.RequestedObjectId);                                                        
                                }
                                //-----------------------------------------------------
                                objGatewayRequest.Delete();
                            }
                            catch (SystemException e)
                            {
                                // A failed report is logged and saved as rsFail, so later passes
                                // skip it instead of reporting it again.
                                m_eventLog.LogError(e);
                                objGatewayRequest.Status = RequestStatusEnum.rsFail;
                                objGatewayRequest.Save();
                                continue;
                            }

                        }// end of requests loop
                    }
                    catch (SystemException e)
                    {
                        // An error from refreshing or from saving a status ends the rest of this
                        // pass, and requests not yet handled are left for a later pass.
                        m_eventLog.LogError(e);
                    }
                }
                finally
                {
                    autoFinishEvent.Set();
                }

            }
            //End of lock block

        }//---------------------End of RequestPuller::PullForRequests---------------------

	}// End of class
}// End of namespace
