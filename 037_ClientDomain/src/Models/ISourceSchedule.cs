using System;
using Client.Domain.Sources.Interfaces;

namespace Client.Domain.Models
{
    public interface ISourceSchedule
    {
        Guid SourceScheduleId { get; set; }

        /// <summary>
        /// Timespan for image buffer option which caches next image before showing
        /// </summary>
        TimeSpan Buffer { get; set; }

        /// <summary>
        /// Schedule duration definition.
        /// </summary>
        TimeSpan Duration { get; set; }

        /// <summary>
        /// ReSource definition for schedule <see cref="Sources.Interfaces.ISourceDefinition" />
        /// </summary>
        ISourceDefinition Definition { get; set; }

        /// <summary>
        /// ReSource definition Id for <see cref="Sources.Interfaces.ISourceDefinition" />
        /// </summary>
        Guid SourceDefinitionId { get; set; }

        /// <summary>
        /// Flag to signify if schedule has a validation error
        /// </summary>
        bool HasValidationErrors { get; set; }
    }
}
