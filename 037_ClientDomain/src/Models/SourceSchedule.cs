using System;
using Client.Domain.Sources.Interfaces;

namespace Client.Domain.Models
{
    public class SourceSchedule : ISourceSchedule
    {
        public SourceSchedule()
        {
            this.SourceScheduleId = Guid.NewGuid();
        }

        public Guid SourceScheduleId { get; set; }

        /// <summary>
        /// Timespan for image buffer option which caches next image before showing
        /// </summary>
        public TimeSpan Buffer { get; set; }

        /// <summary>
        /// Schedule duration definition.
        /// </summary>
        public TimeSpan Duration { get; set; }

        /// <summary>
        /// ReSource definition for schedule <see cref="Sources.Interfaces.ISourceDefinition" />
        /// </summary>
        public ISourceDefinition Definition { get; set; }

        /// <summary>
        /// ReSource definition Id for <see cref="Sources.Interfaces.ISourceDefinition" />
        /// </summary>
        public Guid SourceDefinitionId { get; set; }

        /// <summary>
        /// Flag to signify if schedule has a validation error
        /// </summary>
        public bool HasValidationErrors { get; set; }
    }
}
