/*
 * Adds scheduling times to legacy source info: a set start, a calculated start, an offset and a
 * duration, all as TimeSpan values.
 */
namespace Server.Domain.Models.Layouts.Legacy.Dependencies.Interfaces
{
	using System;

	public interface ISchedulableSourceItemLegacy : ISourceInfoLegacy
	{
		TimeSpan StartTime { get; set; }
		TimeSpan CalculatedStartTime { get; set; }
		TimeSpan Duration { get; set; }
		TimeSpan StartTimeOffset { get; set; }
	}
}
