// Classes of the BizTalk SDK BaseAdapter sample that no part holds, written from part 100's use of them:
// StandardReceiveBatchHandler and StandardTransmitBatchHandler, which put an adapter's messages into one transport
// batch and sort the outcome reported back by the host.
using System;
using System.Collections;
using Microsoft.BizTalk.Message.Interop;
using Microsoft.BizTalk.TransportProxy.Interop;

namespace Microsoft.Samples.BizTalk.Adapters.BaseAdapter
{
    /// <summary>Submits received messages; a message the host fails to submit is handed to AboutToSuspend and then
    /// suspended, and BatchCompleteCallBack gets the persisted and the not persisted ones.</summary>
    public class StandardReceiveBatchHandler : IBTBatchCallBack
    {
        public delegate void AboutToSuspendMessageEvent(IBaseMessage message, object userData, out IBaseMessage msgToSuspend);
        public delegate void BatchCompleteEvent(ArrayList messagesPersisted, ArrayList messagesNotPersisted);

        readonly IBTTransportProxy transportProxy;
        readonly AboutToSuspendMessageEvent aboutToSuspend;
        readonly IBTTransportBatch batch;
        readonly ArrayList submitted = new ArrayList();
        readonly ArrayList suspended = new ArrayList();
        public BatchCompleteEvent BatchCompleteCallBack;

        public StandardReceiveBatchHandler(IBTTransportProxy transportProxy, AboutToSuspendMessageEvent aboutToSuspend)
        {
            this.transportProxy = transportProxy;
            this.aboutToSuspend = aboutToSuspend;
            batch = transportProxy.GetBatch(this, null);
        }

        public void SubmitMessage(IBaseMessage message, object userData)
        {
            submitted.Add(new BatchMessage(message, userData, BatchOperationType.Submit));
            batch.SubmitMessage(message);
        }

        public void MoveToSuspendQ(IBaseMessage message, object userData)
        {
            suspended.Add(new BatchMessage(message, userData, BatchOperationType.MoveToSuspendQ));
            batch.MoveToSuspendQ(message);
        }

        public void Done(object transaction) { batch.Done(transaction); }

        public void BatchComplete(int status, short opCount, BTBatchOperationStatus[] operationStatus, object callbackCookie)
        {
            ArrayList persisted = new ArrayList(), notPersisted = new ArrayList(), toSuspend = new ArrayList();
            foreach (BTBatchOperationStatus op in operationStatus)
            {
                ArrayList messages = op.OperationType == BatchOperation.Submit ? submitted : op.OperationType == BatchOperation.MoveToSuspendQ ? suspended : null;
                if (messages == null) continue;
                for (int i = 0; i < op.MessageStatus.Length; i++)
                {
                    if (op.MessageStatus[i] == 0) persisted.Add(messages[i]);
                    else if (op.OperationType == BatchOperation.Submit) toSuspend.Add(messages[i]);
                    else notPersisted.Add(messages[i]);
                }
            }
            if (toSuspend.Count > 0)
            {
                IBTTransportBatch suspendBatch = transportProxy.GetBatch(null, null);
                foreach (BatchMessage m in toSuspend)
                {
                    IBaseMessage msg = m.Message;
                    if (aboutToSuspend != null) aboutToSuspend(m.Message, m.UserData, out msg);
                    suspendBatch.MoveToSuspendQ(msg);
                    notPersisted.Add(m);
                }
                suspendBatch.Done(null);
            }
            if (BatchCompleteCallBack != null) BatchCompleteCallBack(persisted, notPersisted);
        }
    }

    /// <summary>Deletes the messages a send adapter delivered and suspends, resubmits or passes on the others.</summary>
    public class StandardTransmitBatchHandler : IBTBatchCallBack
    {
        readonly IBTTransportBatch batch;
        readonly StandardReceiveBatchHandler.BatchCompleteEvent batchComplete;
        readonly ArrayList messages = new ArrayList();

        public StandardTransmitBatchHandler(IBTTransportProxy transportProxy, StandardReceiveBatchHandler.BatchCompleteEvent batchComplete)
        {
            this.batchComplete = batchComplete;
            batch = transportProxy.GetBatch(this, null);
        }

        public void DeleteMessage(IBaseMessage message, object userData) { messages.Add(new BatchMessage(message, userData, BatchOperationType.Delete)); batch.DeleteMessage(message); }
        public void MoveToSuspendQ(IBaseMessage message, object userData) { messages.Add(new BatchMessage(message, userData, BatchOperationType.MoveToSuspendQ)); batch.MoveToSuspendQ(message); }
        public void Resubmit(IBaseMessage message, DateTime timeStamp) { messages.Add(new BatchMessage(message, null, BatchOperationType.Resubmit)); batch.Resubmit(message, timeStamp); }
        public void MoveToNextTransport(IBaseMessage message, object userData) { messages.Add(new BatchMessage(message, userData, BatchOperationType.MoveToNextTransport)); batch.MoveToNextTransport(message); }
        public void Done(object transaction) { batch.Done(transaction); }

        public void BatchComplete(int status, short opCount, BTBatchOperationStatus[] operationStatus, object callbackCookie)
        {
            if (batchComplete == null) return;
            ArrayList done = new ArrayList(), failed = new ArrayList();
            foreach (BatchMessage m in messages) (status == 0 ? done : failed).Add(m);
            batchComplete(done, failed);
        }
    }
}
