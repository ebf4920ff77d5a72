/*
 * Sends each outbound message in a batch to a remote object reached over .NET remoting, then tells
 * BizTalk, through a transmit batch handler, to delete each sent message and suspend each failed
 * one. The constructor registers an HTTP remoting channel for the process. It also swaps the
 * properties factory, so every TransmitterMessage in the batch builds
 * Bts2004AdapterTransmitProperties, which TransmitMessage later casts to. ProcessWorkItem sends
 * the messages one at a time, in list order. It calls the owning transmitter's Leave when it
 * finishes, whether or not it failed.
 */
using System;
using Microsoft.BizTalk.Message.Interop;
using Microsoft.BizTalk.TransportProxy.Interop;
using Microsoft.Samples.BizTalk.Adapters.BaseAdapter;
using System.Collections;
using System.IO;
using System.Text;
using System.Net;
using JalvoVan.Std.Gateway.Service.Interfaces;
using System.Runtime.Remoting;

namespace JalvoVan.Std.Gateway.Bts2004Adapter
{
	public class BTS2004AdapterAsyncTransmitterBatch : AsyncTransmitterBatch
	{
		/// <summary>
		/// The batch size, property namespace, proxy and owning transmitter all go to the base
		/// batch; only the properties factory is replaced here.
		/// </summary>
		public BTS2004AdapterAsyncTransmitterBatch(int maxBatchSize, string propertyNamespace, 
			IBTTransportProxy transportProxy, AsyncTransmitter asyncTransmitter)
			: base(maxBatchSize, propertyNamespace, transportProxy, asyncTransmitter)
		{
            try
            {
                // Registering a channel with the same name a second time raises RemotingException,
                // which is ignored. So only the first batch built in the process actually
                // registers it, and later batches reuse it.
                System.Runtime.Remoting.Channels.Http.HttpChannel chanel = new System.Runtime.Remoting.Channels.Http.HttpChannel();
                System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(chanel);
            }
            catch (RemotingException)
            {
            }
            catch (System.Security.SecurityException)
            {
            }

			//Override the delegate used to create BTS2004AdapterTransmitProperties instances initialized in the AsyncTransmitterBatch constructor.
			createProperties = new ConfigProperties.CreateProperties(CreateProperties);
		}

        /// <summary>
        /// Each message gets exactly one disposition, delete or suspend, before Done runs them
        /// together. Any exception in the loop or in Done becomes a Bts2004AdapterException.
        /// </summary>
        public override void ProcessWorkItem()
        {
            try
            {
                ArrayList messages = this.Messages;
                StandardTransmitBatchHandler batchHandler = new StandardTransmitBatchHandler(this.transportProxy, null);

                for (int i = 0; i < messages.Count; i++)
                {
                    TransmitterMessage _msg = (TransmitterMessage)messages[i];

                    // A false result means TransmitMessage has already attached the error to the
                    // message, so the suspended copy carries the reason.
                    if (this.TransmitMessage(_msg))
                    {
                        batchHandler.DeleteMessage(_msg.Message, null);
                    }
                    else
                    {
                        batchHandler.MoveToSuspendQ(_msg.Message, null);
                    }
                }

                try
                {
                    // Done is passed no transaction. The COM error code checked below is
                    // swallowed, and any other COM error is rethrown.
                    batchHandler.Done(null);
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    if (e.ErrorCode != -1061153220) // No transaction object is associated with this operation.
                        throw e;
                }
            }
            catch (Exception)
            {
                // The caller receives only the fixed UnhandledTransmitError text, not the
                // exception that was caught.
                throw new Bts2004AdapterException(Bts2004AdapterException.UnhandledTransmitError);
            }
            finally
            {
                // Leave runs after success and after failure, so the transmitter's count of active
                // batches stays balanced.
                this.asyncTransmitter.Leave();
            }
        }

        /// <summary>
        /// Returns true only when the remote SubmitUpdate call completes without throwing. Failures
        /// while reading the body, casting the properties or making the remote call are stored on
        /// the message with SetErrorInfo and give false.
        /// </summary>
        private bool TransmitMessage(TransmitterMessage msg)
        {
            bool returnValue = false;

            try
            {
                IReceiver receiver;

                // Get inputStream
                string strXml = "";
                Stream inputStream = msg.Message.BodyPart.Data;
                // Decodes the body as UTF-8 and does not expect a byte-order mark.
                StreamReader sr = new StreamReader(inputStream, new UTF8Encoding(false));
                
                //Read and store the contents to a string
                string line;
                // Reading line by line turns every line ending into CRLF and adds a CRLF after the
                // last line. For example, "a\nb" becomes "a\r\nb\r\n".
                while ((line = sr.ReadLine()) != null)
                {
                    strXml += line;
                    strXml += "\r\n";
                }
                sr.Close();

                // Necessary endpoint segments extraction
                Bts2004AdapterTransmitProperties props = (Bts2004AdapterTransmitProperties) msg.Properties;
                string uri = props.Uri;
                uri = uri.Substring(uri.LastIndexOf('/') + 1);

                // Remote remoting instance binding
                try
                {
                    // The proxy is built for the full configured Uri.
                    receiver = (IReceiver)Activator.GetObject(
                        typeof(IReceiver),
                        msg.Properties.Uri,
						WellKnownObjectMode.Singleton);
                    // The local machine's host name is sent along with the body text.
                    receiver.SubmitUpdate(strXml, Dns.GetHostName());
                }
                // Remoting error response
                catch (Exception ex)
                {
                    msg.Message.SetErrorInfo(ex);
                    return false;
                }

                // Setting Success result
                returnValue = true;
            }
            catch (Exception e)
            {
                msg.Message.SetErrorInfo(e);
            }

            return returnValue;
        }

        /// <summary>
        /// This is the factory that the constructor installs in createProperties.
        /// </summary>
        public ConfigProperties CreateProperties(string propertiesUri)
		{
            return new Bts2004AdapterTransmitProperties(propertiesUri);
		}


    }
}
