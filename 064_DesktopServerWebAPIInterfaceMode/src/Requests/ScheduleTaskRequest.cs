/*
 * Pairs a command string with the DateTime at which to schedule it.
 */
using System;

namespace DesktopServer.WebAPI.Interface.Models.Requests
{
	public class ScheduleTaskRequest
	{
		public string Command { get; set; }
		public DateTime ScheduleTime { get; set; }
	}
}
