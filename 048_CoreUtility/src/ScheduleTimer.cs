/*
 * Names scheduled timers; HeartbeatTimer is the only member, valued 0.
 */
namespace Core.Utility
{
	public enum ScheduleTimer
	{
		HeartbeatTimer
	}
}
