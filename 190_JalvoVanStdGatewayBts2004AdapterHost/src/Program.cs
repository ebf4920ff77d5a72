// Example host for the JalvoVan BTS2004 adapter (part 100): does what BizTalk Server does with the
// adapter, on the BizTalk stand-in (stubs/BizTalk): enables a receive location that polls the
// gateway's Broker, then sends one message through the send adapter to the gateway's Receiver.
using System;
using System.Configuration;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Text;
using System.Threading;
using Microsoft.BizTalk.Agent.Interop;
using Microsoft.BizTalk.Component.Interop;
using Microsoft.BizTalk.Message.Interop;
using Microsoft.BizTalk.TransportProxy.Interop;
using Microsoft.Samples.BizTalk.Adapters.BaseAdapter;
using JalvoVan.Std.Gateway.Bts2004Adapter;

namespace JalvoVan.Std.Gateway.Bts2004AdapterHost
{
	public static class AdapterHost
	{
		public const string PropertyNamespace = "http://JalvoVan/bts2004adapter-properties";

		static int Main(string[] args)
		{
			string xml = args.Length > 0 ? File.ReadAllText(args[0]) : "<Objects/>";
			// The host process's own HTTP channel (any free port), through which the gateway's remote streams call back.
			ChannelServices.RegisterChannel(new HttpChannel(0), false);
			TransportProxy proxy = new TransportProxy();
			Receive(proxy, ConfigurationManager.AppSettings["BrokerUrl"], int.Parse(ConfigurationManager.AppSettings["PollingSeconds"]));
			Console.WriteLine("receive location {0}: {1} message(s) submitted", ConfigurationManager.AppSettings["BrokerUrl"], proxy.Submitted.Count);
			IBaseMessage message = Send(proxy, ConfigurationManager.AppSettings["ReceiverUrl"], xml);
			Console.WriteLine("send port {0}: message {1}", ConfigurationManager.AppSettings["ReceiverUrl"],
				proxy.Deleted.Contains(message) ? "delivered" : "suspended: " + message.GetErrorInfo().Message);
			return proxy.Deleted.Contains(message) ? 0 : 1;
		}

		/// <summary>Enables a receive location on the broker URL and lets it poll once.</summary>
		public static void Receive(TransportProxy proxy, string brokerUrl, int pollingSeconds)
		{
			Bts2004AdapterReceiver receiver = new Bts2004AdapterReceiver();
			receiver.Initialize(proxy);
			receiver.AddReceiveEndpoint(brokerUrl, Bag(string.Format(
				"<Config><uri>{0}</uri><pollingInterval>{1}</pollingInterval><pollingUnitOfMeasure>Seconds</pollingUnitOfMeasure>" +
				"<maximumBatchSize>10</maximumBatchSize><errorThreshold>10</errorThreshold></Config>", brokerUrl, pollingSeconds)), null);
			Thread.Sleep(pollingSeconds * 1000 + 1500);
			receiver.Terminate();
		}

		/// <summary>Hands one message for the receiver URL to a send batch and waits for the batch.</summary>
		public static IBaseMessage Send(TransportProxy proxy, string receiverUrl, string xml)
		{
			Bts2004AdapterTransmitter transmitter = new Bts2004AdapterTransmitter();
			transmitter.Initialize(proxy);
			IBaseMessageFactory factory = proxy.GetMessageFactory();
			IBaseMessage message = factory.CreateMessage();
			IBaseMessagePart body = factory.CreateMessagePart();
			body.Data = new MemoryStream(Encoding.UTF8.GetBytes(xml));
			message.AddPart("body", body, true);
			message.Context.Write("AdapterConfig", PropertyNamespace, "<Config><uri>" + receiverUrl + "</uri></Config>");
			new SystemMessageContext(message.Context).OutboundTransportLocation = receiverUrl;
			IBTTransmitterBatch batch = transmitter.GetBatch();
			int max;
			batch.BeginBatch(out max);
			batch.TransmitMessage(message);
			batch.Done(null);
			transmitter.Terminate();
			return message;
		}

		static IPropertyBag Bag(string config)
		{
			PropertyBag bag = new PropertyBag();
			object value = config;
			bag.Write("AdapterConfig", ref value);
			return bag;
		}
	}
}
