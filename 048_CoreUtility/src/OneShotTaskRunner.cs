/*
 * Schedules one-shot actions and keeps each pending OneShotTask in a list until it completes or
 * all tasks are cancelled. The list is locked because tasks remove themselves from timer threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Core.Utility
{
    public class OneShotTaskRunner
    {
        readonly List<OneShotTask> scheduledTasks = new List<OneShotTask>();

        public void Execute(Action action, int timeoutMs)
        {
            var task = new OneShotTask(action, timeoutMs);
            task.TaskComplete += RemoveTask;

            lock(scheduledTasks)
            {
                scheduledTasks.Add(task);
            }
        }

        private void RemoveTask(object sender, EventArgs e)
        {
            var task = (OneShotTask)sender;
            // Unsubscribing detaches the runner's handler from the finished task.
            task.TaskComplete -= RemoveTask;

            lock (scheduledTasks)
            {
                scheduledTasks.Remove(task);
            }
        }

        public void CancelAllTasks()
        {
            lock (scheduledTasks)
            {
                // The loop iterates over a copy, so removing items from the list does not break
                // it.
                foreach (var task in scheduledTasks.ToList())
                {
                    task.CancelTask();
                    task.TaskComplete -= RemoveTask;

                    scheduledTasks.Remove(task);
                }
            }
        }
    }
}
