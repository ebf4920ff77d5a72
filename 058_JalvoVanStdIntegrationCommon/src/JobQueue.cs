/*
 * Keeps waiting jobs in one list per priority, held in a dictionary sorted so that enumeration
 * visits High, then Normal, then Low. Push drops a job whose type and CompareKey match any waiting
 * job. Pop and Execute take the head of the first non-empty list. The type-based methods drain
 * matching jobs from every priority, highest priority first and oldest first. Execute calls Pop
 * until it returns null, so jobs pushed while others run are executed in the same call.
 */
using System;
using System.Collections.Generic;

namespace JalvoVan.Std.Integration.Common
{
    /// <summary>
    /// Jobs waiting to run, highest priority first and in order of arrival within a priority. A job
    /// of the same type and CompareKey as one already waiting is not queued twice.
    /// </summary>
    public class JobQueue : IJobQueue
    {
        /// <summary>
        /// The comparer compares b to a, so the keys sort in reverse: High (2) comes before Normal
        /// (1), which comes before Low (0).
        /// </summary>
        private readonly SortedDictionary<JobPriority, List<IJob>> queues =
            new SortedDictionary<JobPriority, List<IJob>>(Comparer<JobPriority>.Create((a, b) => b.CompareTo(a)));

        public void Push(IJob job)
        {
            Push(job, JobPriority.Normal);
        }

        public void Push(IJob job, JobPriority priority)
        {
            // The duplicate check covers all priorities, so pushing a job as High while an equal
            // one waits as Low keeps the Low one and does not promote it.
            foreach (List<IJob> list in queues.Values)
                if (list.Exists(j => j.GetType() == job.GetType() && j.CompareKey == job.CompareKey))
                    return;
            List<IJob> queue;
            if (!queues.TryGetValue(priority, out queue))
                queues[priority] = queue = new List<IJob>();
            queue.Add(job);
        }

        public IJob Pop()
        {
            foreach (List<IJob> list in queues.Values)
            {
                if (list.Count > 0)
                {
                    IJob job = list[0];
                    list.RemoveAt(0);
                    return job;
                }
            }
            return null;
        }

        public Queue<IJob> PopItemsOfType(Type itemType)
        {
            Queue<IJob> result = new Queue<IJob>();
            foreach (List<IJob> list in queues.Values)
            {
                foreach (IJob job in list.FindAll(j => itemType.IsInstanceOfType(j)))
                    result.Enqueue(job);
                // This removes with the same predicate FindAll used, so each job copied into the
                // result also leaves the queue.
                list.RemoveAll(j => itemType.IsInstanceOfType(j));
            }
            return result;
        }

        public JobPriority? RemoveItem(IJob removeItem)
        {
            // Gives the priority the job was removed from, or null when the job was not waiting.
            foreach (KeyValuePair<JobPriority, List<IJob>> pair in queues)
                if (pair.Value.Remove(removeItem))
                    return pair.Key;
            return null;
        }

        public void RemoveItemsOfType(Type itemType)
        {
            // The drained jobs are discarded without being executed.
            PopItemsOfType(itemType);
        }

        public void Execute()
        {
            for (IJob job = Pop(); job != null; job = Pop())
                job.Execute();
        }

        public void ExecuteItemsOfType(Type itemType)
        {
            foreach (IJob job in PopItemsOfType(itemType))
                job.Execute();
        }
    }
}
