/*
 * Makes sure a Windows event log source exists. It registers the source under the given log only
 * when it is not already present, and logs at debug level which path was taken.
 */
using System;
using Administration.Service.Domain.Exceptions;
using NLog;

namespace Administration.Service.Utility.EventLog
{
    public class CreateEventSources : ICreateEventSources
    {
        private readonly ILogger logger;

        public CreateEventSources(ILogger logger)
        {
            this.logger = logger;
        }

        public void CreateEventSource(string source, string logName)
        {
            try
            {
                if (!System.Diagnostics.EventLog.SourceExists(source))
                {
                    logger.Debug("Creating EventLog Source:" + source + ", Log Name:" + logName);
                    System.Diagnostics.EventLog.CreateEventSource(source, logName);
                }
                else
                {
                    logger.Debug("EventLog Source:" + source + ", Log Name:" + logName + " already exists. No has been work done");
                }
            }
            catch (ArgumentException exception)
            {
                throw new FailedToCreateEventLogException("Failed to create event log:" + source, exception);
            }

        }
    }
}
