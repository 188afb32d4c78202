/*
 * Writes information, warning and error entries to the Windows event log under a source named
 * after the application, registering that source if it is absent and recording a start entry.
 */
using System.Diagnostics;

namespace Diagnostics.Logging
{
    public class EventLogger : IEventLogger
    {
        private EventLog eventLog;

        public void Initialise(string applicationName)
        {
            eventLog = new EventLog { Source = applicationName };

            if (!EventLog.SourceExists(applicationName))
            {
                EventLog.CreateEventSource(applicationName, applicationName);
            }

            InformationEvent(Process.GetCurrentProcess().ProcessName + " Started");
        }

        /// <summary>
        /// Until Initialise has run the field is null, so this and the other write methods silently
        /// do nothing.
        /// </summary>
        public void InformationEvent(string message)
        {
            eventLog?.WriteEntry(message, EventLogEntryType.Information);
        }

        public void WarningEvent(string message)
        {
            eventLog?.WriteEntry(message, EventLogEntryType.Warning);
        }

        public void ErrorEvent(string message)
        {
            eventLog?.WriteEntry(message, EventLogEntryType.Error);
        }
    }
}
