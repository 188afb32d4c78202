/*
 * Contract for EventLogger: call Initialise with the application name before writing, or the
 * writes are dropped.
 */
namespace Diagnostics.Logging
{
    public interface IEventLogger
    {
        void Initialise(string applicationName);
        void InformationEvent(string message);
        void WarningEvent(string message);
        void ErrorEvent(string message);
    }
}
