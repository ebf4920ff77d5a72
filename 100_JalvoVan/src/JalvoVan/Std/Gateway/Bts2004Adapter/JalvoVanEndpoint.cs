using System;
using System.IO;
using System.Xml;
using System.Resources;
using System.Collections;
using System.Threading;
using System.Net;
using System.Globalization;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using Microsoft.BizTalk;
using Microsoft.BizTalk.Interop;
using Microsoft.BizTalk.TransportProxy.Interop;
using Microsoft.BizTalk.Base;
using Microsoft.BizTalk.Agent.Interop;
using Microsoft.BizTalk.Message.Interop;
using Microsoft.BizTalk.RuleEngineExtensions;
using Microsoft.BizTalk.Component.Interop;
using Microsoft.BizTalk.Streaming;
using Microsoft.Samples.BizTalk.Adapters.BaseAdapter;

using JalvoVan.Std.Gateway.Service.Interfaces;

namespace JalvoVan.Std.Gateway.Bts2004Adapter
{
	/// <summary>
	/// Class JalvoVanEndpoint.
	/// </summary>
	class JalvoVanEndpoint : ReceiverEndpoint
	{
		private const string MESSAGE_BODY = "body";
		private IBroker  SmartGatewayBroker;
		
		private BTS2004AdapterReceiveProperties properties;
		private IBTTransportProxy transportProxy;
		private IBaseMessageFactory messageFactory;
		private string transportType;
		private string propertyNamespace;
		private IManageEndpoints manageEndpoints;
		private int errorCount;
		private IPropertyBag updatedConfig;
		private IPropertyBag updatedBizTalkConfig;
		private IPropertyBag updatedHandlerPropertyBag;

        

		/// <summary>
		/// Initialisation.
		/// Register remoting
		/// </summary>
		public JalvoVanEndpoint()
		{			
			// Registering a second HTTP channel in the same process raises a RemotingException, so
			// both exceptions are swallowed to let every later endpoint construct after the first
			// one registered the channel.
			try 
			{ 
				HttpChannel  clientChannel = new HttpChannel();			
				ChannelServices.RegisterChannel(clientChannel); 
			} catch ( RemotingException ) 
			{
			} catch ( System.Security.SecurityException )
			{
			}
		}

		/// <summary>
		/// Defined by ReceiverEndpoint. Called by BaseReceiver.Add
		/// </summary>
		/// <param name="uri">the location we are polling for new messages </param>
		/// <param name="config">location configuration augmented by BizTalk </param>
		/// <param name="bizTalkConfig">BizTalk configuration, like group, domain, name, etc </param>
		/// <param name="handlerPropertyBag">Host defined passthrough configuration</param>
		/// <param name="transportProxy">reference to BizTalk </param>
		/// <param name="transportType">adapter name </param>
		/// <param name="propertyNamespace">namespace of this adapter's properties </param>
		/// <param name="manageEndpoints">reference to BaseReceiver </param>
		public override void Add(string uri, IPropertyBag config, IPropertyBag bizTalkConfig, IPropertyBag handlerPropertyBag, IBTTransportProxy transportProxy, string transportType, string propertyNamespace, IManageEndpoints manageEndpoints)
		{
			// A fresh Add starts the consecutive error count from zero.
			errorCount = 0;
			properties = new BTS2004AdapterReceiveProperties(uri);

			XmlDocument xmlConfig = ConfigProperties.ExtractConfigDom(config);

			properties.LocationConfiguration(xmlConfig);
			
			this.transportProxy = transportProxy;
			messageFactory = this.transportProxy.GetMessageFactory();
			this.transportType = transportType;								
			this.propertyNamespace = propertyNamespace;
			this.manageEndpoints = manageEndpoints;
			// Only a proxy is created here; no call reaches the gateway until the first poll, so a
			// bad URI shows up then and not during Add.
			SmartGatewayBroker = (IBroker) Activator.GetObject(typeof(IBroker), properties.Uri, WellKnownObjectMode.Singleton);
			// The timer is keyed by properties.Uri, which Remove and the error threshold also use
			// to find and cancel it.
			Bts2004AdapterReceiver.Scheduler.AddNewTask(properties.Uri, null, properties.PollingInterval, new TimerCallback(ControlledEndpointTask));
			
		}

		/// <summary>
		/// Update is called when the endpoint configuration changes.
		/// </summary>
		/// <param name="config">the new configuration for this location</param>
		/// <param name="bizTalkConfig">BizTalk configuration, like group, domain, name, etc</param>
		/// <param name="handlerPropertyBag">the new host configuration for this adapter</param>
		public override void Update(IPropertyBag config, IPropertyBag bizTalkConfig, IPropertyBag handlerPropertyBag)
		{
			// Update holds the same lock as a running poll, so the properties never change in the
			// middle of a poll.
			lock (this)
			{
				updatedConfig = config;
				updatedBizTalkConfig = bizTalkConfig;
				updatedHandlerPropertyBag = handlerPropertyBag;			
				// When config is null the stored bags are still replaced, but the schedule and
				// properties stay as they were.
				AlterSchedule(config);									
			}
		}

		/// <summary>
		/// Defined by ReceiverEndpoint. Called by BaseReceiver.Remove
		/// </summary>
		public override void Remove()
		{						
			Bts2004AdapterReceiver.Scheduler.RemoveTask(properties.Uri);
		}

		#region Private Methods

		/// <summary>
		/// Changes the configuration and restarts the scheduler with the new interval
		/// </summary>		
		private void AlterSchedule(IPropertyBag config)
		{	
			//check if the polling configuration has been updated
			int newpollingInterval = properties.PollingInterval;
			if(config != null)
			{
				//new properties for the endpoint are provided, apply them instead of the old ones and restart scheduler				
				XmlDocument xmlConfig = ConfigProperties.ExtractConfigDom(updatedConfig);
				// Changing the URI here rekeys the task, but SmartGatewayBroker still points at
				// the old URI.
				properties.LocationConfiguration(xmlConfig);	
				//dispose of existing timer and restart with new properties				
				Bts2004AdapterReceiver.Scheduler.UpdateTask(properties.Uri, null, properties.PollingInterval, new TimerCallback(ControlledEndpointTask));
			}
		}
	
		
		/// <summary>
		/// wrapper task for ensuring use of a single thread for each endpoint
		/// </summary>
		/// <param name="val">the endpoint object sent as a generic reference</param>
		public void ControlledEndpointTask(Object val)
		{
			// When Enter returns false the tick is skipped entirely, and Leave must not be called.
			if (manageEndpoints.Enter())
			{
				// Timer callbacks can overlap when a poll runs longer than the interval; the lock
				// keeps EndpointTask calls on this endpoint one at a time.
				lock (this)
				{
					EndpointTask();
				}
				GC.Collect();
				// Leave is not in a finally block, so an exception escaping the lock would leave
				// the Enter unmatched.
				manageEndpoints.Leave();
			}
		}

		/// <summary>
		/// Task executed on a regular interval defined by the polling interval configured for this endpoint
		/// </summary>
		private void EndpointTask()
		{
			try
			{
				PickupObjectsSubmit();
				errorCount = 0;
			}
			catch (Exception ex)
			{
				errorCount++;
				// The error goes to BizTalk, and the poll still runs to the threshold check that
				// follows.
				transportProxy.SetErrorInfo(ex);				
			}
			// The returned flag is ignored; shutting down happens through the calls inside
			// CheckErrorThreshold.
			CheckErrorThreshold();
		}


		/// <summary>
		/// Checks to see if the number of consecutive errors exceeds the configured limit.
		/// </summary>		
		/// <returns>returns <b>false</b> if the scheduled task should be canceled because there have been too many errors</returns>

		private bool CheckErrorThreshold()
		{
			// An ErrorThreshold of 0 turns the check off. Otherwise shutdown happens only when the
			// count is strictly greater, so a threshold of 3 allows three errors and stops on the
			// fourth.
			bool proceed = true;
				
			//if the error threshold is set and too many errors have occured...
			if (properties.ErrorThreshold != 0 && errorCount > properties.ErrorThreshold)
			{
				//call transportProxy.ReceiverShuttingdown(), passing in the name of this endpoint and an exception
				transportProxy.ReceiverShuttingdown(properties.Uri, new AdapterException(String.Format(new CultureInfo("en-US"), AdapterException.Error_ErrorThresholdExceeded, new Object[1] { properties.Uri })));					
				//call manageEndpoints.Remove, passing in this endpoints URI.
				manageEndpoints.Remove(properties.Uri);
				//call Bts2004AdapterReceiver.Scheduler.RemoveTask() to stop the timer.
				Bts2004AdapterReceiver.Scheduler.RemoveTask(properties.Uri);
				//set the return value to false and return it.
				proceed = false;
			}				
			return proceed;
		}

		/// <summary>
		/// Retrieves the pending updates from the gateway broker and submits them (if any)
		/// </summary>
		private void PickupObjectsSubmit()
		{				
			// The host name and this limit are passed to the broker so it hands back at most this
			// many updates meant for this machine.
			int maximumNumberOfObjectsAllowed = properties.MaximumNumberOfObjects;
			IBaseMessage transportMessage;
			ArrayList SubmitList = new ArrayList();
			ArrayList Updates = new ArrayList();
            
			try
			{
				// Any list the broker returns replaces the empty list created above.
				SubmitList   =  SmartGatewayBroker.RetrieveUpdates(  System.Net.Dns.GetHostName(),maximumNumberOfObjectsAllowed);
				if(SubmitList.Count  == 0)
					return;
			}
			catch(Exception)
			{
				// A failed remote call is passed on to EndpointTask, which reports it through
				// SetErrorInfo and counts it in errorCount.
				throw;
			}
			
			// Every entry has to be a Stream; any other type makes the foreach cast throw, and
			// EndpointTask then catches the exception.
			foreach(System.IO.Stream Request in SubmitList )
			{
				transportMessage  = CreateMessage(Request);			 
				if(transportMessage != null)
				{
					//Append the message object to the message list. This list will be used in SubmitObjects()
					Updates.Add(new BatchMessage(transportMessage, "JalvoVanRequest", BatchOperationType.Submit));
				}
			
			}

			//Submit all the objects in the batch list to the transport proxy
			SubmitObjects(Updates);
			//Clear the list after submit objects
			Updates.Clear();		
		}

		
		/// <summary>
		/// Delivers a packet of messages to BizTalk for delivery
		/// </summary>
		/// <param name="Objects">list of batch messages to be submitted</param>
		private void SubmitObjects(ArrayList Objects)
		{
			//Make one batch for all the retrieved objects
			BTS2004AdapterReceiverBatch transportProxyBatch = null;

			foreach(BatchMessage batchMessage in Objects)
			{
				// The batch is created lazily, so an empty list never opens a transport batch.
				if(transportProxyBatch == null)
				{
					//Create the batch on the first message
					transportProxyBatch = new BTS2004AdapterReceiverBatch(transportProxy);
					
				}
				transportProxyBatch.SubmitMessage(batchMessage.Message, batchMessage.UserData);				
			}
			//delivers the batch to TransportProxy
			if(transportProxyBatch != null)
				transportProxyBatch.Done(null);		
		}
		
		/// <summary>
		/// Creates a transport proprietary (BaseMessage) from the gateway object value.
		/// </summary>
		/// <param name="Request">stream to be converted to a message</param>
		/// <returns>IBaseMessage  created</returns>
		private IBaseMessage CreateMessage(System.IO.Stream Request)
		{

			
			IBaseMessagePart newBodyPart;
			IBaseMessage transportMessage;
			
			newBodyPart = messageFactory.CreateMessagePart();			
			
			// The part takes the broker's stream as it is, with no copy, so the stream has to stay
			// readable until the batch is processed.
			newBodyPart.Data = Request;
			
			transportMessage = messageFactory.CreateMessage();
			// The true flag marks this part as the body part, which the pipeline reads as the
			// message content.
			transportMessage.AddPart(MESSAGE_BODY, newBodyPart, true);

			SystemMessageContext sysPropertySet = new SystemMessageContext(transportMessage.Context);
			
			//Populate the in adapter reserved properties
			sysPropertySet.InboundTransportLocation = properties.Uri;
			// These two context properties tell BizTalk which receive location and adapter
			// produced the message.
			sysPropertySet.InboundTransportType = transportType;					
			return transportMessage;
		}				
		#endregion
	}	
}
