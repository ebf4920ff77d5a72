/*
 * Runs node processors on background threads and reports through events when all have ended or the
 * first has failed. NodeProcessorThread wraps one processor and raises its own event on its worker
 * thread. AsyncNodeProcessorsCollection starts up to Environment.ProcessorCount of these in
 * BeginProcess, and each completion starts the next waiting processor. Its counters are shared
 * between worker threads and only changed under the sync lock, so its collection events arrive on
 * a worker thread, except for an empty collection.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.Bom.Copy.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Thread
{
	/// <summary>Runs one node processor on a thread of its own and tells how it ended.</summary>
	public class NodeProcessorThread : INodeProcessorThread
	{
		private readonly INodeProcessor nodeProcessor;
		private System.Threading.Thread thread;
		/// <summary>
		/// Volatile so that a thread reading Completed sees the value the worker thread wrote.
		/// </summary>
		private volatile bool completed;

		public event ProcessFailure onProcessFailure;
		public event ProcessComplete onProcessComplete;

		public NodeProcessorThread(INodeProcessor nodeProcessor)
		{
			this.nodeProcessor = nodeProcessor;
		}

		public bool Completed
		{
			get { return completed; }
		}

		public void BeginProcess()
		{
			thread = new System.Threading.Thread(Run);
			// A background thread does not keep the process alive if it is still running when the
			// program exits.
			thread.IsBackground = true;
			thread.Start();
		}

		private void Run()
		{
			try
			{
				nodeProcessor.Process();
				// Set before the event is raised, so a handler already reads Completed as true.
				completed = true;
				if (onProcessComplete != null)
					onProcessComplete(nodeProcessor);
			}
			catch (System.Threading.ThreadAbortException)
			{
			}
			catch (Exception e)
			{
				completed = true;
				if (onProcessFailure != null)
					onProcessFailure(nodeProcessor, e);
			}
		}

		public void Abort()
		{
			if (thread != null && thread.IsAlive)
				thread.Abort();
		}
	}

	/// <summary>
	/// Runs node processors on their threads, as many at once as the machine has processors; the
	/// collection is complete when every processor is, and fails with the first processor that
	/// fails (the ones not started yet are not run).
	/// </summary>
	public class AsyncNodeProcessorsCollection : IAsyncNodeProcessorsCollection
	{
		private readonly List<INodeProcessor> processors = new List<INodeProcessor>();
		private readonly object sync = new object();
		private int next, running;
		private bool failed;

		public event ProcessCollectionFailure onProcessCollectionFailure;
		public event ProcessCollectionComplete onProcessCollectionComplete;

		public void AddProcessor(INodeProcessor nodeProcessor)
		{
			processors.Add(nodeProcessor);
		}

		public void BeginProcess()
		{
			// With no processors no thread is started, and completion is raised at once on the
			// calling thread.
			if (processors.Count == 0)
			{
				if (onProcessCollectionComplete != null)
					onProcessCollectionComplete(processors.ToArray());
				return;
			}
			// The lock is held while starting, so a thread that ends at once waits in Completed
			// until this loop is done; with 5 processors on 2 cores, processors 0 and 1 start,
			// leaving next 2 and running 2.
			lock (sync)
				while (running < Environment.ProcessorCount && next < processors.Count)
					Start(processors[next++]);
		}

		private void Start(INodeProcessor processor)
		{
			running++;
			NodeProcessorThread thread = new NodeProcessorThread(processor);
			thread.onProcessComplete += Completed;
			thread.onProcessFailure += Failed;
			thread.BeginProcess();
		}

		private void Completed(INodeProcessor processor)
		{
			bool done;
			lock (sync)
			{
				running--;
				if (!failed && next < processors.Count)
					Start(processors[next++]);
				// Done only when nothing runs and nothing waits: after the last of 5 processors
				// ends, running is 0 and next is 5.
				done = !failed && running == 0 && next == processors.Count;
			}
			if (done && onProcessCollectionComplete != null)
				onProcessCollectionComplete(processors.ToArray());
		}

		private void Failed(INodeProcessor processor, Exception e)
		{
			bool first;
			lock (sync)
			{
				running--;
				// Only the first failure is reported; after it no processor is started, and
				// Completed never reports the collection as complete.
				first = !failed;
				failed = true;
			}
			if (first && onProcessCollectionFailure != null)
				onProcessCollectionFailure(processors.ToArray(), processor, e);
		}
	}
}
