using System;
using Core.Utility.Models;
using Diagnostics.Logging;

namespace Core.Utility.Abstractions
{
    public interface ITimerProxy
    {
        /// <summary>
        /// The event that fires per the defined period after the Start method has been called.
        /// </summary>
        event EventHandler<ScheduledEventArgs> Elapsed;

        bool IsActive { get; }

        void Start();
        void Stop();

        /// <summary>
        /// Creates a new timer that will start count down after start method has been call
        /// </summary>
        /// <param name="period">Millisecond count down interval</param>
        void CreateTimer(int period, int? dueTime = null);

        /// <summary>
        /// Changes a existing timer that has been created with CreateTimer method
        /// </summary>
        /// <param name="period">Millisecond count down interval</param>
        void ChangeTimer(int period, int? dueTime = null);

        void Dispose();
    }
}
