using DesktopServer.WebAPI.Interface.Models;
using NLog;

namespace DesktopServer.DiagSuite.Services
{
    /// <summary>
    /// Watches for alarms from the diagnostics suite. Stand-in for the diagnostics suite host program:
    /// none is reached from here, so no alarm is ever raised
    /// </summary>
    internal sealed class DiagSuiteAlarmService : IDiagSuiteAlarmService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public void Initialise()
        {
            Logger.Info("DiagSuite alarm service initialised");
        }

        public bool AreAlarmsActive()
        {
            return false;
        }

        public AlarmRaisedDto GetAlarmRaisedDto()
        {
            return null;
        }
    }
}
