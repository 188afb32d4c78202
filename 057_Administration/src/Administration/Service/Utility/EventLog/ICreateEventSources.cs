/*
 * Contract for making sure an event log source exists.
 */
namespace Administration.Service.Utility.EventLog
{
    public interface ICreateEventSources
    {
        /// <summary>
        /// CreateEventSources reads the first argument as the source and the second as the log
        /// name.
        /// </summary>
        void CreateEventSource(string processName, string source);
    }
}
