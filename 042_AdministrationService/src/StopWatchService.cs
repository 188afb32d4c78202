/*
 * Writes timing trace messages to NLog. Each message carries the milliseconds elapsed since Start
 * and the current managed thread ID. StopwatchEnabled must be set before Start, because every
 * method returns immediately while it is false.
 */
using System.Diagnostics;
using NLog;

namespace Administration.Service
{
    public class StopWatchService : IStopWatchService
    {
        /// <summary>
        /// Static, so every instance reads and restarts the same stopwatch. It is only created by
        /// Start while enabled.
        /// </summary>
        private static Stopwatch watch;
        private ILogger logger = LogManager.GetCurrentClassLogger();

        public bool StopwatchEnabled { get; set; }

        /// <summary>
        /// Reads the shared stopwatch, which exists only after an enabled Start.
        /// </summary>
        public long GetTime
        {
            get
            {
                return watch.ElapsedMilliseconds;
            }
        }

        public long GetThread
        {
            get
            {
                return System.Threading.Thread.CurrentThread.ManagedThreadId;
            }
        }

        public void Start()
        {
            if (!StopwatchEnabled)
            {
                return;
            }

            // Each enabled Start replaces the stopwatch, so elapsed times restart from zero.
            watch = new Stopwatch();
            watch.Start();
            this.RecordTime("######### Stopwatch Started #########");
        }

        public void Stop()
        {
            if (!StopwatchEnabled)
            {
                return;
            }

            this.RecordTime("######### Stopwatch Stopped #########");
            watch.Stop();
        }

        public void RecordTime(string message)
        {
            if (!StopwatchEnabled)
            {
                return;
            }

            // For example, "Run > 15ms > Thread:1". Messages go out at Trace level, so they appear
            // only when the NLog rules enable Trace.
            var timerMessage = $"{message} > {this.GetTime}ms > Thread:{this.GetThread}";
            logger.Trace(timerMessage);
        }
    }
}
