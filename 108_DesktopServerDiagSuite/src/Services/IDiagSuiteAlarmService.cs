using DesktopServer.WebAPI.Interface.Models;

namespace DesktopServer.DiagSuite.Services
{
    public interface IDiagSuiteAlarmService
    {
        void Initialise();

        bool AreAlarmsActive();

        AlarmRaisedDto GetAlarmRaisedDto();
    }
}
