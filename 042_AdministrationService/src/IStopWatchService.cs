/*
 * Declares a stopwatch contract: an enabled flag, time and thread readings, message recording, and
 * start and stop.
 */
namespace Administration.Service
{
    public interface IStopWatchService
    {
        bool StopwatchEnabled { get; set; }
        long GetTime { get; }
        long GetThread { get; }
        void RecordTime(string message);
        void Start();
        void Stop();
    }
}
