/*
 * Drives a System.Threading.Timer that raises Elapsed on a pool thread, stamped with DateTime.Now.
 * CreateTimer only stores the timing, Start builds the timer from it, ChangeTimer also applies new
 * timing while running, and Stop or Dispose discards the timer so IsActive turns false.
 */
using System;
using Core.Utility.Models;

namespace Core.Utility.Abstractions
{
    public sealed class TimerProxy : ITimerProxy
    {
        public event EventHandler<ScheduledEventArgs> Elapsed = (sender, args) => { };

        private System.Threading.Timer timer;
        private int due;
        private int interval;

        public bool IsActive { get { return timer != null; } }

        public void Start()
        {
            timer = new System.Threading.Timer(TimerElapsed, new object(), due, interval);

        }
        public void Stop()
        {
            if (timer != null)
            {
                this.timer.Dispose();
                this.timer = null;
            }
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// dueTime defaults to period, so CreateTimer(1000) fires first after 1000 ms and then
        /// every 1000 ms; a period of 0 fires only once.
        /// </summary>
        public void CreateTimer(int period, int? dueTime = default(int?))
        {
            this.due = dueTime ?? period;
            this.interval = period;
        }

        public void ChangeTimer(int period, int? dueTime = default(int?))
        {
            this.due = dueTime ?? period;
            this.interval = period;
            this.timer?.Change(this.due, this.interval);
        }

        private void TimerElapsed(object stateInfo)
        {
            // Ticks that arrive after Stop are dropped; the sender is the inner timer, not this
            // proxy.
            if (timer != null)
            {
                this.Elapsed?.Invoke(this.timer, new ScheduledEventArgs(DateTime.Now));
            }
        }
    }
}
