/*
 * Checks which push rules GatewaySync applies when an event is reported for an object. Each test
 * gets a fresh host session and uses the static RecordingConnector list to see what reached the
 * connector. The constructor clears that list before Initialize so counts start at zero. Each test
 * then adds the object, then its rules, then reports the event.
 */
using JalvoVan.Std.Gateway.Interfaces;
using JalvoVan.Std.Gateway.Sync;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using Xunit;

namespace Enterprise.Tests.Part013
{
	public class GatewaySyncTests
	{
		readonly SmSessionClass session = GatewayHost.Session();
		readonly IGatewaySync sync = new GatewaySync();

		public GatewaySyncTests()
		{
			RecordingConnector.Received.Clear();
			sync.Initialize(session);
		}

		[Fact]
		public void ReportEvent_MapsTheObjectByItsRuleToXmlForTheConnector()
		{
			ISmObject item = GatewayHost.Add(session, GatewayHost.Part, "NAME", "P-100");
			GatewayHost.Rule(session, 5, "", GatewayHost.Part);

			sync.ReportEvent(new RecordingConnector(), 5, GatewayHost.Part, item.ObjectId);

			Assert.Single(RecordingConnector.Received);
			Assert.Contains("P-100", RecordingConnector.Received[0]);
		}

		[Fact]
		public void ReportEvent_NoRuleForTheOperation_HandsNothingOn()
		{
			ISmObject item = GatewayHost.Add(session, GatewayHost.Part, "NAME", "P-101");
			GatewayHost.Rule(session, 6, "", GatewayHost.Part);

			sync.ReportEvent(new RecordingConnector(), 5, GatewayHost.Part, item.ObjectId);

			Assert.Empty(RecordingConnector.Received);
		}

		[Fact]
		public void ReportEventByCommand_RuleOfTheParentClassMatchesOnlyItsCommand()
		{
			ISmObject item = GatewayHost.Add(session, GatewayHost.Assembly, "NAME", "A-1");
			// Both rules are on the parent class Part while the object is an Assembly, and only
			// the rule whose command is Release fires.
			GatewayHost.Rule(session, 5, "Release", GatewayHost.Part);
			GatewayHost.Rule(session, 5, "Check In", GatewayHost.Part);

			sync.ReportEventByCommand(new RecordingConnector(), "Release", GatewayHost.Assembly, item.ObjectId);

			Assert.Single(RecordingConnector.Received);
			Assert.Contains("A-1", RecordingConnector.Received[0]);
		}

		[Fact]
		public void ReportEvent_InactiveRule_IsSkipped()
		{
			ISmObject item = GatewayHost.Add(session, GatewayHost.Part, "NAME", "P-102");
			GatewayHost.Rule(session, 5, "", GatewayHost.Part);
			// Two matching rules exist and the second is deactivated, so exactly one delivery
			// shows that the inactive rule was skipped.
			ISmObject rule = GatewayHost.Rule(session, 5, "", GatewayHost.Part);
			rule.set_Value("TDM_ACTIVE", 0);
			rule.UpdateEx(session.ObjectStore.DefaultBehavior);

			sync.ReportEvent(new RecordingConnector(), 5, GatewayHost.Part, item.ObjectId);

			Assert.Single(RecordingConnector.Received);
		}
	}
}
