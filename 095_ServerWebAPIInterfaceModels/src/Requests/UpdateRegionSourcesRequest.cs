/*
 * Replaces the source schedules of a window, optionally within a template cell. The list must hold
 * at least one schedule, and a flag can skip the vision no-signal carousel.
 */
using Core.Utility.Attributes;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class UpdateRegionSourcesRequest
    {
        [Required]
        public string WindowHandle { get; set; }

        public string TemplateCellId { get; set; }

        [Required]
        [MinimumElements(1, ErrorMessage = "At least one source schedule must be provided")]
        public List<SourceScheduleDto> Sources { get; set; }

        public bool SkipVisionNoSignalCarousel { get; set; }
    }
}
