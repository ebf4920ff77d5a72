using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using Enterprise.Tests.Part013;
using Enterprise.Tests.Part037;
using JalvoVan.Std.Gateway.Bts2004AdapterHost;
using JalvoVan.Std.Gateway.Interfaces;
using JalvoVan.Std.Gateway.OutboundRequest;
using JalvoVan.Std.Gateway.Remoting.Objects;
using JalvoVan.Std.Gateway.Service;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using Xunit;

namespace Enterprise.Tests.Part100
{
	public class AdapterRemotingTests
	{
		/// <summary>
		/// The gateway service's side, as its InitializeRemotingObjects does: its HTTP channel (127.0.0.1:8085 in its
		/// configuration) with the Broker and Receiver, the Broker's helper holding two requests for this machine
		/// (given its session directly: the PLM licence that the service's start needs is refused here; the Receiver's
		/// inbound processor is a native COM server).
		/// </summary>
		public class GatewayRun : MarshalByRefObject
		{
			const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
			readonly SmartGatewayService service = new SmartGatewayService();

			public void Start()
			{
				SmSessionClass session = GatewayHost.Session();
				ISmObject connector = GatewayHost.Add(session, GatewayHost.Connectors, "TDM_TARGET_NAME", "RemoteServer", "TDM_GUID", Guid.NewGuid().ToString());
				string address = "<Config><Property Name=\"Target Name\">" + System.Net.Dns.GetHostName().ToUpperInvariant() + "</Property></Config>";
				ISmObject rule = GatewayHost.Rule(session, 3, "", GatewayHost.Part, connector.ObjectId, address);
				foreach (string name in new[] { "P-1", "P-2" })
				{
					IGatewayRequest request = new GatewayRequest();
					request.Initialize(session, GatewayHost.Add(session, GatewayHost.Part, "NAME", name), rule);
					request.Save();
				}
				GatewayRequests requests = new GatewayRequests();
				requests.Initialize(session);
				Type helperType = typeof(SmartGatewayService).Assembly.GetType("JalvoVan.Std.Gateway.Helper.SmartHelper");
				object helper = Activator.CreateInstance(helperType, true);
				helperType.GetField("m_SmSession", Private).SetValue(helper, session);
				helperType.GetField("m_objSmGatewayRequests", Private).SetValue(helper, requests);
				typeof(SmartGatewayService).GetMethod("RegisterHttpChannel", Private).Invoke(service, null);
				Broker broker = new Broker();
				typeof(Broker).GetField("m_objSmartHelper", Private).SetValue(broker, helper);
				RemotingServices.Marshal(broker, "Broker.soap", typeof(Broker));
				RemotingServices.Marshal(new Receiver(), "Receiver.soap", typeof(Receiver));
			}

			public void Stop() { ChannelServices.UnregisterChannel((IChannel)typeof(SmartGatewayService).GetField("m_objChannel", Private).GetValue(service)); }
		}

		[Fact]
		public void TheReceiveLocationSubmitsTheBrokersUpdatesAndTheSendPortDeliversToTheReceiver()
		{
			GatewayRun gateway = GatewayDomain.Create<GatewayRun>();
			gateway.Start();
			try
			{
				// the example host's program (BizTalk's part) in a process of its own, as it is started
				string bin = Path.GetDirectoryName(new Uri(typeof(AdapterHost).Assembly.CodeBase).LocalPath);
				Process host = Process.Start(new ProcessStartInfo("mono", Path.Combine(bin, "JalvoVan.Std.Gateway.Bts2004AdapterHost.exe")) { RedirectStandardOutput = true, UseShellExecute = false });
				string output = host.StandardOutput.ReadToEnd();
				host.WaitForExit();

				Assert.Contains("2 message(s) submitted", output);
				Assert.Contains("delivered", output);
				Assert.Equal(0, host.ExitCode);
			}
			finally
			{
				gateway.Stop();
			}
		}
	}
}
