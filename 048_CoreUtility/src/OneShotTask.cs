/*
 * Runs an action once after a delay on a timer thread and then raises TaskComplete; the timer
 * starts as soon as the task is constructed.
 */
using System;
using System.Timers;

namespace Core.Utility
{
    public class OneShotTask
    {
        private readonly System.Timers.Timer timer;
        private readonly Action scheduledAction;

        public event EventHandler TaskComplete;

        public OneShotTask(Action scheduledAction, int timeoutMs)
        {
            this.scheduledAction = scheduledAction;

            // The interval must be positive, or the timer throws.
            timer = new System.Timers.Timer
                        {
                            Interval = timeoutMs
                        };

            timer.Elapsed += TimerElapsed;
            timer.Start();
        }

        public void CancelTask()
        {
            // Cancelling before the delay ends means that neither the action nor TaskComplete
            // runs.
            timer.Elapsed -= TimerElapsed;
            timer.Dispose();
        }

        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            // The timer repeats by default, so it is stopped and disposed before the action runs.
            // If the action throws, TaskComplete is not raised.
            CancelTask();
            scheduledAction();

            TaskComplete?.Invoke(this, EventArgs.Empty);
        }
    }
}
