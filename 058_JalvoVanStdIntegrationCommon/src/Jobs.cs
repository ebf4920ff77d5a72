/*
 * Defines a job with a compare key and a bool-returning Execute, and a queue that pushes jobs with
 * optional priority and pops, removes or runs them, singly or by type.
 */
using System;
using System.Collections.Generic;

namespace JalvoVan.Std.Integration.Common
{
	public interface IJob
	{
		int	CompareKey { get; }
		bool Execute();
    }

    public interface IJobQueue
	{
		void Push(IJob job);
		void Push(IJob job, JobPriority priority);
		IJob Pop();
		Queue<IJob> PopItemsOfType(Type itemType);
		JobPriority? RemoveItem(IJob removeItem);
		void RemoveItemsOfType(Type itemType);
		void Execute();
		void ExecuteItemsOfType(Type itemType);
	}
}
