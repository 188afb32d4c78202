/*
 * Event arguments carrying a DateTime, supplied by whoever raises the event and exposed as
 * CurrentTime.
 */
using System;

namespace Core.Utility.Models
{
    public class ScheduledEventArgs : EventArgs
    {
        public ScheduledEventArgs(
            DateTime currentTime)
        {
            this.CurrentTime = currentTime;
        }

        public DateTime CurrentTime { get; }
    }
}
