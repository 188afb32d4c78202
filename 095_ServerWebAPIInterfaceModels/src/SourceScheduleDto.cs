/*
 * One schedule entry: the source definition and instance it refers to, with buffer, start, end and
 * duration times.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models
{
    public class SourceScheduleDto
    {
        [Required]
        public Guid SourceScheduleId { get; set; }
        [Required]
        public TimeSpan Buffer { get; set; }
        [Required]
        public TimeSpan StartTime { get; set; }
        [Required]
        public TimeSpan EndTime { get; set; }
        /// <summary>
        /// Stored apart from StartTime and EndTime; nothing here keeps EndTime minus StartTime
        /// equal to it.
        /// </summary>
        [Required]
        public TimeSpan Duration { get; set; }
        [Required]
        public Guid SourceDefinitionId { get; set; }
        [Required]
        public Guid SourceInstanceId { get; set; }
    }
}
