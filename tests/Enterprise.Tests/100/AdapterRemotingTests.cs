using System;
using System.Collections.Specialized;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using Enterprise.Tests.Part037;
using JalvoVan.Std.Gateway.Bts2004AdapterHost;
using JalvoVan.Std.Gateway.Remoting.Objects;
using Microsoft.BizTalk.Message.Interop;
using Microsoft.BizTalk.TransportProxy.Interop;
using Xunit;

namespace Enterprise.Tests.Part100
{
	public class AdapterRemotingTests
	{
		/// <summary>
		/// Publishes the gateway's Broker and Receiver on an HTTP channel of 127.0.0.1 (as the service's
		/// InitializeRemotingObjects does, without the PLM session a licensed start would give them) and
		/// drives the adapters as the example host does.
		/// </summary>
		public class RemotingRun : MarshalByRefObject
		{
			public string Run(string xml, out int submitted)
			{
				ListDictionary properties = new ListDictionary();
				properties.Add("port", 8095);
				SoapServerFormatterSinkProvider provider = new SoapServerFormatterSinkProvider();
				provider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
				HttpChannel channel = new HttpChannel(properties, null, provider);
				ChannelServices.RegisterChannel(channel, false);
				try
				{
					RemotingServices.Marshal(new Broker(), "Broker.soap", typeof(Broker));
					RemotingServices.Marshal(new Receiver(), "Receiver.soap", typeof(Receiver));
					TransportProxy proxy = new TransportProxy();
					AdapterHost.Receive(proxy, "http://127.0.0.1:8095/Broker.soap", 1);
					submitted = proxy.Submitted.Count;
					IBaseMessage message = AdapterHost.Send(proxy, "http://127.0.0.1:8095/Receiver.soap", xml);
					return proxy.Deleted.Contains(message) ? "delivered" : "suspended: " + message.GetErrorInfo();
				}
				finally
				{
					ChannelServices.UnregisterChannel(channel);
				}
			}
		}

		[Fact]
		public void Adapters_PollTheBrokerAndDeliverToTheReceiverOverHttpRemoting()
		{
			int submitted;
			string result = GatewayDomain.Create<RemotingRun>().Run("<Objects/>", out submitted);

			Assert.Equal("delivered", result);
			Assert.Equal(0, submitted);
		}
	}
}
