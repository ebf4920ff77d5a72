/*
 * Receive side of the adapter. Its base Receiver is given the adapter name, version, description,
 * GUID, property namespace and endpoint type. When the handler property bag loads, its Config
 * document is copied into static defaults that every receive location starts from. It also exposes
 * one process-wide TaskScheduler.
 */
using System.Xml;
using Microsoft.BizTalk.Message.Interop;
using Microsoft.BizTalk.Component.Interop;
using Microsoft.BizTalk.TransportProxy.Interop;
using Microsoft.Samples.BizTalk.Adapters.BaseAdapter;

namespace JalvoVan.Std.Gateway.Bts2004Adapter
{
	public class Bts2004AdapterReceiver : Receiver
	{

        public Bts2004AdapterReceiver() : base("JalvoVan BTS2004 Receiver Adapter", "1.0",
            "Submits JalvoVan data into BizTalk",
            "JalvoVan",
            new System.Guid("7B9CA83A-5C06-49e0-8B45-AC3BDE9A53D3"),
			"http://JalvoVan/bts2004adapter-properties",
			typeof(JalvoVanEndpoint))
		{}

		/// <summary>
		/// Static, so every receiver instance in the process shares the same timer table.
		/// </summary>
		public static TaskScheduler Scheduler
		{
			get { return _taskController; }
		}

		/// <summary>
		/// We want to update our properties on a BaseMessageContext property specific to this transport.
		/// </summary>
		protected override void HandlerPropertyBagLoaded()
		{
			IPropertyBag propertyBag = HandlerPropertyBag;
			if ( propertyBag!=null )
			{
				// A missing config document leaves the existing static handler defaults unchanged.
				XmlDocument configDOM = ConfigProperties.IfExistsExtractConfigDom(propertyBag);
				if ( configDOM!=null)
					// Update transport specific properties
					BTS2004AdapterReceiveProperties.ReceiveHandlerConfiguration(configDOM);
			}
		}

        private static TaskScheduler _taskController = new TaskScheduler();


    }

}
