/*
 * Declares three ways to build a source schedule: from a live instance, from a definition with
 * default timing, or from a definition with an explicit buffer, duration and id.
 */
using System;

using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;

namespace Server.Domain.Factories
{
    public interface ISourceScheduleFactory
    {
        ISourceSchedule Create(ISourceInstance instance);

        ISourceSchedule Create(ISourceDefinition definition);

        ISourceSchedule Create(ISourceDefinition definition, TimeSpan buffer, TimeSpan duration, Guid id);
    }
}
