// Stand-in for BizTalk's transport proxy (Microsoft.BizTalk.TransportProxy.Interop IBTTransportProxy, IBTTransportBatch,
// IBTBatchCallBack, BTBatchOperationStatus) and the adapter-facing contracts the host drives (IBTTransport,
// IBTTransportControl, IBTTransportConfig, IBTBatchTransmitter, IBTTransmitterBatch, IPersistPropertyBag,
// IBTDTCCommitConfirm): TransportProxy is an in-memory message box; a batch applies its operations on Done and reports
// each message's outcome to the batch's callback.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.BizTalk.Base;
using Microsoft.BizTalk.Component.Interop;
using Microsoft.BizTalk.Message.Interop;

namespace Microsoft.BizTalk.TransportProxy.Interop
{
    public enum BatchOperation { Submit = 1, Delete = 2, Resubmit = 4, MoveToSuspendQ = 8, MoveToNextTransport = 16, SubmitRequest = 32, SubmitResponse = 128 }

    /// <summary>Outcome of one kind of operation in a batch: 0 for a message that went through, a failure HRESULT otherwise.</summary>
    public class BTBatchOperationStatus
    {
        public BatchOperation OperationType;
        public int OverallStatus;
        public int[] MessageStatus;
    }

    public interface IBTBatchCallBack
    {
        void BatchComplete(int status, short opCount, BTBatchOperationStatus[] operationStatus, object callbackCookie);
    }

    public interface IBTTransportBatch
    {
        int SubmitMessage(IBaseMessage msg);
        void DeleteMessage(IBaseMessage msg);
        void MoveToSuspendQ(IBaseMessage msg);
        void Resubmit(IBaseMessage msg, DateTime timeStamp);
        void MoveToNextTransport(IBaseMessage msg);
        int Done(object transaction);
        void Clear();
    }

    public interface IBTTransportProxy
    {
        IBaseMessageFactory GetMessageFactory();
        IBTTransportBatch GetBatch(IBTBatchCallBack callback, object callbackCookie);
        void SetErrorInfo(Exception e);
        void ReceiverShuttingdown(string url, Exception e);
    }

    /// <summary>The message box: what batches submitted (bodies copied, as BizTalk persists them), deleted, suspended
    /// and resubmitted, the errors adapters reported and the receive locations that shut down.</summary>
    public class TransportProxy : IBTTransportProxy
    {
        public const int E_FAIL = unchecked((int)0x80004005);
        readonly MessageFactory factory = new MessageFactory();
        public readonly List<IBaseMessage> Submitted = new List<IBaseMessage>();
        public readonly List<IBaseMessage> Deleted = new List<IBaseMessage>();
        public readonly List<IBaseMessage> Suspended = new List<IBaseMessage>();
        public readonly List<IBaseMessage> Resubmitted = new List<IBaseMessage>();
        public readonly List<Exception> Errors = new List<Exception>();
        public readonly List<string> ShutDownLocations = new List<string>();

        public IBaseMessageFactory GetMessageFactory() { return factory; }
        public IBTTransportBatch GetBatch(IBTBatchCallBack callback, object callbackCookie) { return new Batch(this, callback, callbackCookie); }
        public void SetErrorInfo(Exception e) { lock (Errors) Errors.Add(e); }
        public void ReceiverShuttingdown(string url, Exception e) { lock (ShutDownLocations) { ShutDownLocations.Add(url); Errors.Add(e); } }

        /// <summary>A copy of the message with its body read into memory; a message with no readable body fails.</summary>
        IBaseMessage Persist(IBaseMessage msg)
        {
            if (msg.BodyPart == null || msg.BodyPart.Data == null || !msg.BodyPart.Data.CanRead) return null;
            MemoryStream copy = new MemoryStream();
            msg.BodyPart.Data.CopyTo(copy);
            copy.Position = 0;
            IBaseMessage stored = factory.CreateMessage();
            stored.Context = msg.Context;
            IBaseMessagePart part = factory.CreateMessagePart();
            part.Data = copy; part.ContentType = msg.BodyPart.ContentType; part.Charset = msg.BodyPart.Charset;
            stored.AddPart(msg.BodyPartName, part, true);
            return stored;
        }

        class Batch : IBTTransportBatch
        {
            readonly TransportProxy box;
            readonly IBTBatchCallBack callback;
            readonly object cookie;
            readonly List<KeyValuePair<BatchOperation, IBaseMessage>> ops = new List<KeyValuePair<BatchOperation, IBaseMessage>>();
            internal Batch(TransportProxy box, IBTBatchCallBack callback, object cookie) { this.box = box; this.callback = callback; this.cookie = cookie; }

            public int SubmitMessage(IBaseMessage msg) { ops.Add(new KeyValuePair<BatchOperation, IBaseMessage>(BatchOperation.Submit, msg)); return 0; }
            public void DeleteMessage(IBaseMessage msg) { ops.Add(new KeyValuePair<BatchOperation, IBaseMessage>(BatchOperation.Delete, msg)); }
            public void MoveToSuspendQ(IBaseMessage msg) { ops.Add(new KeyValuePair<BatchOperation, IBaseMessage>(BatchOperation.MoveToSuspendQ, msg)); }
            public void Resubmit(IBaseMessage msg, DateTime timeStamp) { ops.Add(new KeyValuePair<BatchOperation, IBaseMessage>(BatchOperation.Resubmit, msg)); }
            public void MoveToNextTransport(IBaseMessage msg) { ops.Add(new KeyValuePair<BatchOperation, IBaseMessage>(BatchOperation.MoveToNextTransport, msg)); }
            public void Clear() { ops.Clear(); }

            /// <summary>Applies the operations; the callback gets one status per operation kind, in the order first used.</summary>
            public int Done(object transaction)
            {
                var byKind = new List<KeyValuePair<BatchOperation, List<int>>>();
                int overall = 0;
                lock (box)
                {
                    foreach (var op in ops)
                    {
                        int status = 0;
                        if (op.Key == BatchOperation.Submit)
                        {
                            IBaseMessage stored = box.Persist(op.Value);
                            if (stored == null) status = E_FAIL; else box.Submitted.Add(stored);
                        }
                        else if (op.Key == BatchOperation.Delete) box.Deleted.Add(op.Value);
                        else if (op.Key == BatchOperation.MoveToSuspendQ) box.Suspended.Add(op.Value);
                        else box.Resubmitted.Add(op.Value);
                        if (status != 0) overall = status;
                        var kind = byKind.Find(k => k.Key == op.Key);
                        if (kind.Value == null) byKind.Add(kind = new KeyValuePair<BatchOperation, List<int>>(op.Key, new List<int>()));
                        kind.Value.Add(status);
                    }
                    ops.Clear();
                }
                if (callback != null)
                {
                    var statuses = byKind.ConvertAll(k => new BTBatchOperationStatus { OperationType = k.Key, MessageStatus = k.Value.ToArray(), OverallStatus = k.Value.Exists(s => s != 0) ? E_FAIL : 0 });
                    callback.BatchComplete(overall, (short)statuses.Count, statuses.ToArray(), cookie);
                }
                return overall;
            }
        }
    }
}

namespace Microsoft.BizTalk.Agent.Interop
{
    /// <summary>What the host reads of every adapter.</summary>
    public interface IBTTransport
    {
        string Name { get; }
        string Version { get; }
        string Description { get; }
        string TransportType { get; }
        Guid ClassID { get; }
    }

    public interface IBTTransportControl
    {
        void Initialize(TransportProxy.Interop.IBTTransportProxy transportProxy);
        void Terminate();
    }

    /// <summary>How the host enables, changes and disables a receive location.</summary>
    public interface IBTTransportConfig
    {
        void AddReceiveEndpoint(string url, IPropertyBag pConfig, IPropertyBag pBizTalkConfig);
        void UpdateEndpointConfig(string url, IPropertyBag pConfig, IPropertyBag pBizTalkConfig);
        void RemoveReceiveEndpoint(string url);
    }

    /// <summary>How the host hands a send adapter its outgoing messages.</summary>
    public interface IBTBatchTransmitter
    {
        IBTTransmitterBatch GetBatch();
    }

    public interface IBTTransmitterBatch
    {
        object BeginBatch(out int nMaxBatchSize);
        bool TransmitMessage(IBaseMessage msg);
        void Clear();
        void Done(IBTDTCCommitConfirm commitConfirm);
    }

    /// <summary>How the host gives an adapter its handler settings.</summary>
    public interface IPersistPropertyBag
    {
        void Load(IPropertyBag propertyBag, int errorLog);
    }
}

namespace Microsoft.BizTalk.Base
{
    /// <summary>Tells the host whether the transaction a send batch ran in committed.</summary>
    public interface IBTDTCCommitConfirm
    {
        void DTCCommitConfirm(IBaseMessage msg, bool fCommitSucceeded);
    }
}
