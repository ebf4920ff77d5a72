/*
 * Transmit side of the adapter. It tells the base AsyncTransmitter to create
 * BTS2004AdapterAsyncTransmitterBatch for each batch, and it passes handler configuration to
 * Bts2004AdapterTransmitProperties. Its thread pool queues work items on the CLR thread pool.
 */
using System;
using System.Xml;
using Microsoft.BizTalk.Component.Interop;
using Microsoft.Samples.BizTalk.Adapters.BaseAdapter;

namespace JalvoVan.Std.Gateway.Bts2004Adapter
{
	public class Bts2004AdapterTransmitter : AsyncTransmitter
	{
		public Bts2004AdapterTransmitter() : base("JalvoVan BTS2004 Transmitter Adapter", "1.0",
			"Send data form BizTalk to JalvoVan",
			"JalvoVan",
			new System.Guid("F42E1EEE-3731-4eb6-B245-0BD5326704BF"),
			"http://JalvoVan/bts2004adapter-properties",
			typeof(BTS2004AdapterAsyncTransmitterBatch))
		{}

		/// <summary>
		/// We want to update our properties on a BaseMessageContext property specific to this transport.
		/// </summary>
		protected override void HandlerPropertyBagLoaded()
		{
			IPropertyBag propertyBag = HandlerPropertyBag;
			if ( propertyBag!=null )
			{
				XmlDocument configDOM = ConfigProperties.IfExistsExtractConfigDom(propertyBag);
				// Without a config document, no handler configuration is passed on.
				if ( configDOM!=null)
					// Update transport specific properties
					Bts2004AdapterTransmitProperties.TransmitHandlerConfiguration(configDOM);
			}
		}

		public override void InitializeThreadPool()
		{
			threadPool = new ThreadPool();
			// ThreadsPerCPU is a static value set to 1.
			threadPool.Initialize(Bts2004AdapterTransmitProperties.ThreadsPerCPU);
		}
	}
}
