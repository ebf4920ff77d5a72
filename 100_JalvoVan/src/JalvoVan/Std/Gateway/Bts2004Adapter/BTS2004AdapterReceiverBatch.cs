/*
 * Wraps BizTalk's receive batch handler for inbound messages. Each submit or suspend is recorded
 * in a local list before it is passed to the handler, so that every body stream can be closed if
 * Done fails with a COM error. When the batch succeeds, the handler's completion and
 * about-to-suspend callbacks close the streams instead. Callers add messages first and call Done
 * last.
 */
using System.Collections;
using Microsoft.BizTalk.Message.Interop;
using Microsoft.Samples.BizTalk.Adapters.BaseAdapter;
using Microsoft.BizTalk.TransportProxy.Interop;
using System.Runtime.InteropServices;


namespace JalvoVan.Std.Gateway.Bts2004Adapter
{
	public class BTS2004AdapterReceiverBatch
	{
		private StandardReceiveBatchHandler _batchHandler;
		private IBTTransportProxy           _transportProxy;
        /// <summary>
        /// Holds every message handed to this batch. It is read only when Done fails with a COM
        /// error.
        /// </summary>
        private ArrayList _msgs = new ArrayList();

		public BTS2004AdapterReceiverBatch(IBTTransportProxy transportProxy)
		{
			_transportProxy = transportProxy;

			// Suspend and batch-complete callbacks are wired in here, so both paths close body
			// streams.
			_batchHandler = new StandardReceiveBatchHandler(transportProxy,
				new StandardReceiveBatchHandler.AboutToSuspendMessageEvent(AboutToSuspendMessageCallback));
			_batchHandler.BatchCompleteCallBack = new StandardReceiveBatchHandler.BatchCompleteEvent(BatchCompleteCallback);
		}

		public void SubmitMessage(IBaseMessage message, object userData)
		{

            // The message is recorded before the handler sees it, so its stream is still tracked
            // if the handler throws.
            _msgs.Add(new BatchMessage(message, userData, BatchOperationType.Submit));
			_batchHandler.SubmitMessage(message, userData);
		}

		public void MoveToSuspendQ(IBaseMessage message, object userData)
		{
            _msgs.Add(new BatchMessage(message, userData, BatchOperationType.MoveToSuspendQ));
			_batchHandler.MoveToSuspendQ(message, userData);
		}

		public void Done(object transaction)
		{
			try
			{
				_batchHandler.Done(transaction);
			}
			catch (System.Runtime.InteropServices.COMException e)
			{
				// Any COM error from Done closes the tracked body streams. Errors other than
				// this code are passed on to the caller.
				CloseMessageDataHandles();
				if (e.ErrorCode != -1061153220)
				{
					// A bare throw keeps the original COM stack trace for the caller.
					throw;
				}
			}

		}

		/// <summary>
		/// Closes the body streams of messages that were persisted and of messages that were not.
		/// </summary>
		private void BatchCompleteCallback(ArrayList _messagesPersitedArray, ArrayList _messagesNotPersitedArray)
		{
			for (int i = 0; i < _messagesPersitedArray.Count; i++)
			{
                Microsoft.Samples.BizTalk.Adapters.BaseAdapter.BatchMessage msg = (Microsoft.Samples.BizTalk.Adapters.BaseAdapter.BatchMessage) _messagesPersitedArray[i];
				msg.Message.BodyPart.Data.Close();
			}
			for (int i = 0; i < _messagesNotPersitedArray.Count; i++)
			{
                Microsoft.Samples.BizTalk.Adapters.BaseAdapter.BatchMessage msg = (Microsoft.Samples.BizTalk.Adapters.BaseAdapter.BatchMessage) _messagesNotPersitedArray[i];
				msg.Message.BodyPart.Data.Close();
			}
		}

		private void CloseMessageDataHandles()
		{
			for (int i=0; i<_msgs.Count; i++)
			{
				((Microsoft.Samples.BizTalk.Adapters.BaseAdapter.BatchMessage)_msgs[i]).Message.BodyPart.Data.Close();
			}
		}

		/// <summary>
		/// Closes the stream first and then suspends the same message object unchanged.
		/// </summary>
		public void AboutToSuspendMessageCallback(IBaseMessage message, object userData, out IBaseMessage msgToSuspend)
		{
			message.BodyPart.Data.Close();
			msgToSuspend = message;
		}
	}
}
