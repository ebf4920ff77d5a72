// Classes of the BizTalk SDK BaseAdapter sample that no part holds, written from part 100's use of them: Receiver
// and ReceiverEndpoint (a receive adapter: one endpoint object per enabled receive location), AsyncTransmitter and
// AsyncTransmitterBatch (a send adapter whose batches are processed on its thread pool).
using System;
using System.Collections;
using System.Threading;
using Microsoft.BizTalk.Agent.Interop;
using Microsoft.BizTalk.Base;
using Microsoft.BizTalk.Component.Interop;
using Microsoft.BizTalk.Message.Interop;
using Microsoft.BizTalk.TransportProxy.Interop;

namespace Microsoft.Samples.BizTalk.Adapters.BaseAdapter
{
    /// <summary>What an adapter tells the host about itself, and the handler settings the host loads into it.</summary>
    public abstract class Adapter : IBTTransport, IBTTransportControl, IPersistPropertyBag
    {
        protected IBTTransportProxy transportProxy;
        readonly object gate = new object();
        int active;
        bool terminating;

        protected Adapter(string name, string version, string description, string transportType, Guid clsid, string propertyNamespace)
        {
            Name = name; Version = version; Description = description; TransportType = transportType; ClassID = clsid; PropertyNamespace = propertyNamespace;
        }

        public string Name { get; private set; }
        public string Version { get; private set; }
        public string Description { get; private set; }
        public string TransportType { get; private set; }
        public Guid ClassID { get; private set; }
        public string PropertyNamespace { get; private set; }
        public bool TerminateCalled { get { return terminating; } }
        protected IPropertyBag HandlerPropertyBag { get; private set; }

        /// <summary>Called once the host has loaded the handler settings into HandlerPropertyBag.</summary>
        protected virtual void HandlerPropertyBagLoaded() { }

        public void Load(IPropertyBag propertyBag, int errorLog) { HandlerPropertyBag = propertyBag; HandlerPropertyBagLoaded(); }

        public virtual void Initialize(IBTTransportProxy transportProxy) { this.transportProxy = transportProxy; }

        /// <summary>Stops new work, then waits until the work under way has left.</summary>
        public virtual void Terminate()
        {
            lock (gate)
            {
                terminating = true;
                while (active > 0) Monitor.Wait(gate);
            }
        }

        /// <summary>False once the adapter is terminating; otherwise the caller must call Leave when it is done.</summary>
        public bool Enter() { lock (gate) { if (terminating) return false; active++; return true; } }
        public void Leave() { lock (gate) { active--; Monitor.PulseAll(gate); } }
    }

    public abstract class ReceiverEndpoint
    {
        public abstract void Add(string uri, IPropertyBag config, IPropertyBag bizTalkConfig, IPropertyBag handlerPropertyBag,
            IBTTransportProxy transportProxy, string transportType, string propertyNamespace, IManageEndpoints manageEndpoints);
        public abstract void Update(IPropertyBag config, IPropertyBag bizTalkConfig, IPropertyBag handlerPropertyBag);
        public abstract void Remove();
    }

    /// <summary>A receive adapter: each receive location the host enables gets its own endpoint of endpointType.</summary>
    public abstract class Receiver : Adapter, IBTTransportConfig, IManageEndpoints
    {
        readonly Type endpointType;
        readonly Hashtable endpoints = Hashtable.Synchronized(new Hashtable());

        protected Receiver(string name, string version, string description, string transportType, Guid clsid, string propertyNamespace, Type endpointType)
            : base(name, version, description, transportType, clsid, propertyNamespace)
        {
            this.endpointType = endpointType;
        }

        public void AddReceiveEndpoint(string url, IPropertyBag pConfig, IPropertyBag pBizTalkConfig)
        {
            if (endpoints.ContainsKey(url)) throw new AdapterException("The receive location " + url + " is already enabled.");
            ReceiverEndpoint endpoint = (ReceiverEndpoint)Activator.CreateInstance(endpointType, true);
            endpoint.Add(url, pConfig, pBizTalkConfig, HandlerPropertyBag, transportProxy, TransportType, PropertyNamespace, this);
            endpoints[url] = endpoint;
        }

        public void UpdateEndpointConfig(string url, IPropertyBag pConfig, IPropertyBag pBizTalkConfig)
        {
            ReceiverEndpoint endpoint = (ReceiverEndpoint)endpoints[url];
            if (endpoint == null) throw new AdapterException("The receive location " + url + " is not enabled.");
            endpoint.Update(pConfig, pBizTalkConfig, HandlerPropertyBag);
        }

        public void RemoveReceiveEndpoint(string url)
        {
            ReceiverEndpoint endpoint = (ReceiverEndpoint)endpoints[url];
            if (endpoint == null) return;
            endpoints.Remove(url);
            endpoint.Remove();
        }

        /// <summary>An endpoint gives itself up (e.g. past its error threshold): it is forgotten, not told to stop.</summary>
        public void Remove(string uri) { endpoints.Remove(uri); }

        public override void Terminate()
        {
            base.Terminate();
            foreach (string url in new ArrayList(endpoints.Keys)) RemoveReceiveEndpoint(url);
        }
    }

    /// <summary>A send adapter: the host asks it for batches of batchType and each batch is processed on the thread pool.</summary>
    public abstract class AsyncTransmitter : Adapter, IBTBatchTransmitter
    {
        readonly Type batchType;
        protected internal IThreadPool threadPool;
        public int MaxBatchSize = 20;

        protected AsyncTransmitter(string name, string version, string description, string transportType, Guid clsid, string propertyNamespace, Type batchType)
            : base(name, version, description, transportType, clsid, propertyNamespace)
        {
            this.batchType = batchType;
        }

        public virtual void InitializeThreadPool()
        {
            threadPool = new ThreadPool();
            threadPool.Initialize(1);
        }

        public override void Initialize(IBTTransportProxy transportProxy)
        {
            base.Initialize(transportProxy);
            InitializeThreadPool();
        }

        public IBTTransmitterBatch GetBatch()
        {
            return (IBTTransmitterBatch)Activator.CreateInstance(batchType, MaxBatchSize, PropertyNamespace, transportProxy, this);
        }

        public override void Terminate()
        {
            base.Terminate();
            if (threadPool != null) threadPool.Stop();
        }
    }

    /// <summary>The messages of one send batch; Done queues the batch, and ProcessWorkItem must call Leave on the
    /// transmitter when it is through.</summary>
    public abstract class AsyncTransmitterBatch : IBTTransmitterBatch, IThreadpoolWorkItem
    {
        protected readonly int maxBatchSize;
        protected readonly string propertyNamespace;
        protected readonly IBTTransportProxy transportProxy;
        protected readonly AsyncTransmitter asyncTransmitter;
        /// <summary>Makes the settings object of each message; a subclass sets it to make its own kind.</summary>
        protected ConfigProperties.CreateProperties createProperties;
        readonly ArrayList messages = new ArrayList();

        protected AsyncTransmitterBatch(int maxBatchSize, string propertyNamespace, IBTTransportProxy transportProxy, AsyncTransmitter asyncTransmitter)
        {
            this.maxBatchSize = maxBatchSize; this.propertyNamespace = propertyNamespace;
            this.transportProxy = transportProxy; this.asyncTransmitter = asyncTransmitter;
        }

        /// <summary>The TransmitterMessage of each message of the batch.</summary>
        public ArrayList Messages { get { return messages; } }

        public object BeginBatch(out int nMaxBatchSize) { nMaxBatchSize = maxBatchSize; return null; }

        /// <summary>Takes the message into the batch; false: it is not sent yet.</summary>
        public bool TransmitMessage(IBaseMessage msg)
        {
            messages.Add(new TransmitterMessage(msg, propertyNamespace, createProperties));
            return false;
        }

        public void Clear() { messages.Clear(); }

        public void Done(IBTDTCCommitConfirm commitConfirm)
        {
            if (messages.Count == 0 || !asyncTransmitter.Enter()) return;
            asyncTransmitter.threadPool.AddItem(this);
        }

        public abstract void ProcessWorkItem();
    }
}
