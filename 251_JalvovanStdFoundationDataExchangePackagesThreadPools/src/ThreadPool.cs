// Data-exchange thread pools (missing from the checkout, written from 072's calls): a pool of worker
// threads runs queued handler calls; each call is a ThreadDefinition that keeps its result or error
// and signals EndTreatEvent when done. FinishedEvent is set while the pool has nothing to do.
using System;
using System.Collections.Generic;
using System.Threading;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Enums;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;

namespace Jalvovan.Std.Foundation.DataExchangePackages.ThreadPools
{
    /// <summary>
    /// Because of its out parameter, AddGetRelatedAttributes packs isObjectExists together with the
    /// attributes into Result.
    /// </summary>
    public delegate IBaseAttributesList GetRelatedAttributesDelegate(IObjectIdentifier objectIdentifier, out bool isObjectExists);
    public delegate IAdjustedAttributesList GetAdjustedAttributesDelegate(IAdjustAttributesList attributes);
    public delegate IAdjustedAttributesList GetEmptyAttributesDelegate(IAdjustAttributesList attributes);
    public delegate bool SaveObjectAttributesDelegate(IBaseAttributesList attributes, SaveObjectAction saveObjectAction);

    /// <summary>
    /// One queued call: a worker runs work once, stores its return value in Result or its exception
    /// in error, and sets EndTreatEvent either way.
    /// </summary>
    public class ThreadDefinition
    {
        private readonly Func<object> work;
        /// <summary>
        /// The event is manual-reset, so every waiter passes, including one that calls WaitOne
        /// after Run has ended.
        /// </summary>
        private readonly ManualResetEvent endTreatEvent = new ManualResetEvent(false);
        /// <summary>
        /// The worker writes this before setting EndTreatEvent, so it is only meaningful after that
        /// event is set.
        /// </summary>
        private Exception error;

        public ThreadDefinition(Func<object> work, object state)
        {
            this.work = work;
            State = state;
        }

        /// <summary>
        /// State is the caller's object, carried along unchanged for its own use.
        /// </summary>
        public object State { get; private set; }
        public object Result { get; private set; }
        public ManualResetEvent EndTreatEvent { get { return endTreatEvent; } }

        internal void Run()
        {
            // finally sets the event even when work throws, so a waiting Add does not hang on a
            // failed call.
            try { Result = work(); }
            catch (Exception ex) { error = ex; }
            finally { endTreatEvent.Set(); }
        }

        /// <summary>Throws the error the call ended with, if any.</summary>
        public void CheckError()
        {
            // The original exception becomes InnerException; called before EndTreatEvent is set,
            // this may find no error yet.
            if (error != null)
                throw new Exception("Thread pool call failed: " + error.Message, error);
        }
    }

    /// <summary>
    /// A fixed set of workers takes calls from one queue, and the queue object also serves as the
    /// monitor for Wait and Pulse.
    /// </summary>
    public abstract class BaseThreadPool
    {
        private readonly Queue<ThreadDefinition> queue = new Queue<ThreadDefinition>();
        /// <summary>
        /// The event starts set, because a new pool has nothing to do.
        /// </summary>
        private readonly ManualResetEvent finishedEvent = new ManualResetEvent(true);
        /// <summary>
        /// This counts calls now running and is changed only under the queue lock; together with
        /// queue.Count it decides when FinishedEvent is set.
        /// </summary>
        private int running;

        protected BaseThreadPool(int threadsCount)
        {
            // With threadsCount 0 no worker starts, so queued calls never run and an Add with wait
            // blocks.
            for (int i = 0; i < threadsCount; i++)
            {
                Thread thread = new Thread(Work);
                // Workers loop forever; as background threads they do not keep the process alive.
                thread.IsBackground = true;
                thread.Start();
            }
        }

        public ManualResetEvent FinishedEvent { get { return finishedEvent; } }

        /// <summary>Queues the call; with wait the caller blocks until it has run.</summary>
        protected ThreadDefinition Add(Func<object> work, object state, bool wait)
        {
            ThreadDefinition definition = new ThreadDefinition(work, state);
            lock (queue)
            {
                // The reset and the enqueue share one lock, so a worker ending its last call
                // cannot set the event between them and sees queue.Count above 0.
                finishedEvent.Reset();
                queue.Enqueue(definition);
                // Pulse wakes one waiting worker for each queued call.
                Monitor.Pulse(queue);
            }
            if (wait)
                definition.EndTreatEvent.WaitOne();
            return definition;
        }

        private void Work()
        {
            while (true)
            {
                ThreadDefinition definition;
                lock (queue)
                {
                    // The loop waits again when a woken worker finds the queue empty, for example
                    // because another worker took the item first.
                    while (queue.Count == 0)
                        Monitor.Wait(queue);
                    definition = queue.Dequeue();
                    // The call is counted before the lock is released, so FinishedEvent stays
                    // unset while it runs.
                    running++;
                }
                // Run executes outside the lock so other workers can dequeue meanwhile, and
                // because it catches the call's exceptions, this worker stays alive.
                definition.Run();
                lock (queue)
                {
                    running--;
                    // The event is set only when nothing runs and nothing waits; for example, with
                    // two calls running, the first to end sees running 1 and leaves it unset.
                    if (running == 0 && queue.Count == 0)
                        finishedEvent.Set();
                }
            }
        }
    }

    public class ThreadPool : BaseThreadPool
    {
        public ThreadPool(int threadsCount) : base(threadsCount) { }

        /// <summary>Result: object[] { isObjectExists, attributes }.</summary>
        public ThreadDefinition AddGetRelatedAttributes(GetRelatedAttributesDelegate method, IObjectIdentifier objectIdentifier, object state, bool wait)
        {
            // isObjectExists goes in slot 0 of Result and the attributes in slot 1.
            return Add(delegate
            {
                bool isObjectExists;
                IBaseAttributesList attributes = method(objectIdentifier, out isObjectExists);
                return new object[] { isObjectExists, attributes };
            }, state, wait);
        }

        public ThreadDefinition AddGetAdjustedAttributes(GetAdjustedAttributesDelegate method, IAdjustAttributesList attributes, object state, bool wait)
        {
            // The lambda captures method and attributes, and a worker reads them later when it
            // runs.
            return Add(() => method(attributes), state, wait);
        }

        public ThreadDefinition AddGetEmptyAttributes(GetEmptyAttributesDelegate method, IAdjustAttributesList attributes, object state, bool wait)
        {
            return Add(() => method(attributes), state, wait);
        }

        public ThreadDefinition AddSaveObjectAttributes(SaveObjectAttributesDelegate method, IBaseAttributesList attributes, SaveObjectAction saveObjectAction, object state, bool wait)
        {
            return Add(() => method(attributes, saveObjectAction), state, wait);
        }

        /// <summary>Resolves the value on a worker; with checkError an error is thrown to the caller when waiting.</summary>
        public ThreadDefinition AddResolveValue(IDataExchangeControllerValue value, object state, bool checkError, bool wait)
        {
            // Resolve changes the value in place, and Result is that same value.
            ThreadDefinition definition = Add(delegate { value.Resolve(); return value; }, state, wait);
            // Without wait the call may not have run yet, so errors are left for the caller to
            // check with CheckError after EndTreatEvent.
            if (wait && checkError)
                definition.CheckError();
            return definition;
        }
    }
}
