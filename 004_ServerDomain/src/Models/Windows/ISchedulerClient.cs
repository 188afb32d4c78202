/*
 * Drives scheduled callbacks: Initialise registers a callback that takes a time and a span since
 * schedule start, and both Update and GetTimeSinceScheduleStart take the current time.
 */
namespace Server.Domain.Models.Windows
{
	using System;
	using System.Threading.Tasks;

	public interface ISchedulerClient
	{
		void Initialise(Func<DateTime, TimeSpan, Task> callback);
		Task DisposeAsync(bool skipTaskBlocking = false);
		void Update(DateTime currentTime);
		TimeSpan GetTimeSinceScheduleStart(DateTime currentTime);
	}
}
