/*
 * Schedules one source within a region's timeline: start time, duration and buffer set when it
 * runs, and the buffered start and end times are read-only. SetOperations takes the start and
 * buffer callbacks, each given both the region and the schedule, whereas StartOperationAsync and
 * BufferOperationAsync receive only the region. IsActive is read-only and changes through
 * CheckIsActive and ResetIsActive.
 */
namespace Server.Domain.Models.Sources
{
	using System;
	using System.Threading.Tasks;
	using Definitions;
	using Windows;

	public interface ISourceSchedule
	{
		Guid SourceScheduleId { get; set; }
		TimeSpan Buffer { get; set; }
		TimeSpan AdjustedBuffer { get; set; }
		TimeSpan Duration { get; set; }
		TimeSpan StartTime { get; set; }
		TimeSpan BufferedStartTime { get; }
		TimeSpan EndTime { get; }
		ISourceDefinition Definition { get; set; }
		ISourceInstance Instance { get; set; }
		bool IsActive { get; }
		bool CanBuffer { get; set; }

		void SetOperations(Func<IDisplayRegion, ISourceSchedule, Task> startOperationAction, Func<IDisplayRegion, ISourceSchedule, Task> bufferOperationAction);
		Task StartOperationAsync(IDisplayRegion region);
		Task BufferOperationAsync(IDisplayRegion region);
		void CheckIsActive();
		void ResetIsActive();
	}
}
