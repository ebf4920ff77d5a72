using System.Resources;
using System.Threading;
using Microsoft.Win32;
using Microsoft.BizTalk;
using Microsoft.BizTalk.Interop;
using Microsoft.BizTalk.TransportProxy.Interop;
using Microsoft.BizTalk.Base;
using Microsoft.BizTalk.Agent.Interop;
using Microsoft.BizTalk.Message.Interop;
using Microsoft.BizTalk.RuleEngineExtensions;


namespace Microsoft.Samples.BizTalk.Adapters.BaseAdapter
{
	#region BizTalk 2004
	/// <summary>
	/// Implemented by the Manager class to allow an individual endpoint to be removed so it isnt restarted, and to set the terminate flag
	/// </summary>
	public interface IManageEndpoints
	{		
		/// <summary>
		/// Called by an endpoint when it encounters an error that should cause removal of it instance 
		/// </summary>
		/// <param name="uri"></param>
		void Remove(string uri);

		/// <summary>
		/// Used to ensure that only one thread of execution is present in an endpoint at one time
		/// </summary>
		/// <returns>true if the calling thread should proceed.</returns>
		bool Enter();

		/// <summary>
		/// Used to ensure that only one thread of execution is present in an endpoint at one time
		/// </summary>
		void Leave();

		/// <summary>
		/// signals the the manager is terminating the endpoint and there should be no further task activation
		/// </summary>
		bool TerminateCalled
		{
			// Endpoints check this flag so they start no new task once the manager begins tearing
			// down.
			get;
		}
	}
	#endregion

	/// <summary>
	/// Implemented by the ThreadPool. Used to dispatch work to specified number of threads
	/// </summary>
	public interface IThreadPool
	{
		/// <summary>
		/// Create a specific number of threads per CPU
		/// </summary>
		/// <param name="threadsPerCPU"></param>
		void Initialize(int threadsPerCPU);
		/// <summary>
		/// Stops the thread pool
		/// </summary>
		void Stop();
		/// <summary>
		/// Used to queue work
		/// </summary>
		/// <param name="workItem">Work to be performed</param>
		void AddItem(IThreadpoolWorkItem workItem);
	}

	/// <summary>
	/// Implement to perform work on ThreadPool threads
	/// </summary>
	public interface IThreadpoolWorkItem
	{
		/// <summary>
		/// This is called on a ThreadPool thread
		/// </summary>
		void ProcessWorkItem();
	}
}
