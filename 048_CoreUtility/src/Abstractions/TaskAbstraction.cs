/*
 * Starts work on the thread pool via Task.Run and exposes Task.WhenAny and WhenAll. Started work
 * comes back as a TaskWrapper whose Wait returns false on timeout.
 */
using System;
using System.Threading.Tasks;

namespace Core.Utility.Abstractions
{
	class TaskAbstraction : ITaskAbstraction
	{
		public ITask Run(Action action)
		{
			return new TaskWrapper(Task.Run(action));
		}

		public Task WhenAny(Task task1, Task task2)
		{
			return Task.WhenAny(task1, task2);
		}

		public Task WhenAll(Task task1, Task task2, Task task3)
		{
			return Task.WhenAll(task1, task2, task3);
		}
	}

	class TaskWrapper : ITask
	{
		public TaskWrapper(Task task)
		{
			Task = task;
		}

		public Task Task { get; }
		public bool Wait(TimeSpan timespan)
		{
			return Task.Wait(timespan);
		}
	}
}
