/*
 * Runs callbacks on timers keyed by URI. Each Task owns a System.Threading.Timer that fires every
 * interval seconds, with its first firing after one full interval. TaskScheduler adds, replaces,
 * removes and stops these timers while locking its table. Removing or stopping a task disposes its
 * timer.
 */
using System.Collections;
using System.Threading;

namespace Microsoft.Samples.BizTalk.Adapters.BaseAdapter
{
	public class Task
	{
		private string        m_uri;
		private TimerCallback m_onPerformTask;
		private Timer         m_taskScheduler;

		public Timer TaskScheduler
		{
			get { return m_taskScheduler; }
		}

		public Task(string uri, object state, int interval, TimerCallback onPerformTask)
		{
			m_uri = uri;
			m_onPerformTask = onPerformTask;
			// Seconds are converted to milliseconds for both the first delay and the period. For
			// example, an interval of 30 gives 30000 ms.
			m_taskScheduler = new Timer(m_onPerformTask, state, interval * 1000, interval * 1000);
		}
	}

	public class TaskScheduler
	{
		private Hashtable _tasks;

		public TaskScheduler()
		{
			_tasks = new Hashtable();
		}

		public void Stop()
		{
			lock (_tasks)
			{
				foreach (Task task in _tasks.Values)
				{
					task.TaskScheduler.Dispose();
				}
				_tasks.Clear();
			}
		}

		public void AddNewTask(string uri, object state, int interval, TimerCallback onPerformTask)
		{
			lock (_tasks)
			{
				Task task = new Task(uri, state, interval, onPerformTask);
				// A URI that is already present makes Add throw ArgumentException.
				_tasks.Add(uri, task);
			}
		}

		public void RemoveTask(string uri)
		{
			lock (_tasks)
			{
				_RemoveTask(uri);
			}
		}

		public void UpdateTask(string uri, object state, int interval, TimerCallback onPerformTask)
		{
			lock (_tasks)
			{
				// The old timer is disposed before the new one starts. The URI must already be
				// registered.
				_RemoveTask(uri);
				Task task = new Task(uri, state, interval, onPerformTask);
				_tasks.Add(uri, task);
			}
		}

		private void _RemoveTask(string uri)
		{
			// For an unknown URI the indexer returns null, and Dispose then throws
			// NullReferenceException.
			Task task = (Task)_tasks[uri];
			_tasks.Remove(uri);
			task.TaskScheduler.Dispose();
		}
	}
}
