/*
 * Exposes one POST endpoint that reports DiagSuite alarms: it asks the alarm service whether any
 * alarm is active and returns the service's alarm DTO only in that case.
 */
using DesktopServer.DiagSuite.Services;
using DesktopServer.WebAPI.Interface.Models;
using Microsoft.AspNetCore.Mvc;

namespace DesktopServer.WebAPI.Controllers
{
	[ApiVersion("1")]
	[Route("api/v{version:apiVersion}/diag-suite")]
	[ApiController]
	public class DiagSuiteController : ControllerBase
	{
		private readonly IDiagSuiteAlarmService diagSuiteAlarmService;

		public DiagSuiteController(IDiagSuiteAlarmService diagSuiteAlarmService)
			=> this.diagSuiteAlarmService = diagSuiteAlarmService;

		[HttpPost("check-for-active-alarms")]
		public AlarmRaisedDto CheckForActiveAlarms()
		{
			// The activity check comes first, so GetAlarmRaisedDto is never called while no alarm
			// is active; the endpoint then returns null instead of a DTO.
			if (!diagSuiteAlarmService.AreAlarmsActive())
			{
				return null;
			}

			return diagSuiteAlarmService.GetAlarmRaisedDto();
		}
	}
}
