/*
 * Runs work items on the CLR thread pool. Initialize and Stop do nothing.
 */
namespace Microsoft.Samples.BizTalk.Adapters.BaseAdapter
{
	public class ThreadPool : IThreadPool
	{
		public ThreadPool()
		{
		}

		public void Initialize(int threadsPerCPU)
		{
		}

		public void Stop()
		{
		}

		public void AddItem(IThreadpoolWorkItem workItem)
		{
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(WorkerThreadThunk), workItem);
		}

		private void WorkerThreadThunk(object state)
		{
			IThreadpoolWorkItem workItem = (IThreadpoolWorkItem)state;
			// Runs on a pool thread.
			workItem.ProcessWorkItem();
		}
	}
}
