/*
 * Each test runs PullerRun.Pull in a fresh gateway domain. Pull stores a connector, a part "P-7"
 * and one request with a chosen status, lets the puller run once on a timer thread, then reports
 * how many requests remain and what the recording connector received. A registered connector CLSID
 * gets the request's XML and the request is deleted. An unknown CLSID leaves the request as
 * failed. A request already in success is deleted without reaching the connector.
 */
using System;
using System.Threading;
using Enterprise.Tests.Part013;
using JalvoVan.Std.Gateway.Helper;
using JalvoVan.Std.Gateway.Interfaces;
using JalvoVan.Std.Gateway.OutboundRequest;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using Xunit;

namespace Enterprise.Tests.Part037
{
	public class RequestPullerTests
	{
		/// <summary>Queues one request (status given) of a Sync connector (CLSID given) for a new item and lets the puller's timer fire once.</summary>
		public class PullerRun : MarshalByRefObject
		{
			public string Pull(string connectorClsid, RequestStatusEnum initial, out int left, out RequestStatusEnum status)
			{
				SmSessionClass session = GatewayHost.Session();
				ISmObject connector = GatewayHost.Add(session, GatewayHost.Connectors, "TDM_TARGET_NAME", "Sync", "TDM_GUID", connectorClsid);
				ISmObject item = GatewayHost.Add(session, GatewayHost.Part, "NAME", "P-7");
				IGatewayRequest request = new GatewayRequest();
				// The rule ties the part class to the connector's object id. The request is
				// initialised first, then its status is overridden and saved, so the puller finds
				// it with that status.
				request.Initialize(session, item, GatewayHost.Rule(session, 3, "", GatewayHost.Part, connector.ObjectId));
				request.Status = initial;
				request.Save();
				GatewayRequests requests = new GatewayRequests();
				requests.Initialize(session);
				// Received is a static list, one per application domain; it is cleared so only
				// this pull's XML is counted.
				RecordingConnector.Received.Clear();

				RequestPuller puller = new RequestPuller(requests, session);
				ManualResetEvent pulled = new ManualResetEvent(false);
				// A due time of 0 with an infinite period fires the callback exactly once, passing
				// an already signalled event as state. The wait is capped at 30 seconds, and the
				// timer is disposed afterwards.
				using (new Timer(state => { puller.PullForRequests(state); pulled.Set(); }, new AutoResetEvent(true), 0, Timeout.Infinite))
					pulled.WaitOne(30000);

				requests.Refresh("Sync");
				left = requests.Count;
				// Status is only read when a request is left.
				status = left > 0 ? requests[0].Status : RequestStatusEnum.rsNew;
				return RecordingConnector.Received.Count > 0 ? RecordingConnector.Received[0] : null;
			}
		}

		[Fact]
		public void PullForRequests_HandsThePendingRequestToItsConnectorAndDeletesIt()
		{
			int left;
			RequestStatusEnum status;
			string xml = GatewayDomain.Create<PullerRun>().Pull(typeof(RecordingConnector).GUID.ToString(), RequestStatusEnum.rsNew, out left, out status);

			Assert.Contains("P-7", xml);
			Assert.Equal(0, left);
		}

		[Fact]
		public void PullForRequests_ConnectorNotRegistered_KeepsTheRequestAsFailed()
		{
			int left;
			RequestStatusEnum status;
			string xml = GatewayDomain.Create<PullerRun>().Pull(Guid.NewGuid().ToString(), RequestStatusEnum.rsNew, out left, out status);

			Assert.Null(xml);
			Assert.Equal(1, left);
			Assert.Equal(RequestStatusEnum.rsFail, status);
		}

		[Fact]
		public void PullForRequests_RequestAlreadyDone_IsDeletedWithoutReporting()
		{
			int left;
			RequestStatusEnum status;
			string xml = GatewayDomain.Create<PullerRun>().Pull(typeof(RecordingConnector).GUID.ToString(), RequestStatusEnum.rsSuccess, out left, out status);

			Assert.Null(xml);
			Assert.Equal(0, left);
		}
	}
}
