/*
 * Opens sources in a window, optionally within a template cell. Each entry pairs a source Guid
 * with rate and start-time parameters.
 */
using Core.Utility.Attributes;
using Server.WebAPI.Interface.Models.Dto;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests.V2
{
    public class NewRegionSourcesRequestV2
    {
        [Required]
        public string WindowHandle { get; set; }

        public string TemplateCellId { get; set; }

        /// <summary>
        /// When the field is omitted, the list stays empty rather than null, so the minimum-element
        /// check rejects it.
        /// </summary>
        [Required]
        [MinimumElements(1)]
        public List<SourceOpenParamsDto> Sources { get; set; } = new List<SourceOpenParamsDto>();
    }
}
