/*
 * Opens sources, given by Guid, in a window, optionally within a template cell.
 */
using Core.Utility.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class NewRegionSourcesRequest
    {
        [Required]
        public string WindowHandle { get; set; }

        public string TemplateCellId { get; set; }

        /// <summary>
        /// When the field is omitted, the initializer leaves an empty list rather than null, so the
        /// minimum-element check rejects it instead of Required.
        /// </summary>
        [Required]
        [MinimumElements(1)]
        public List<Guid> SourceIds { get; set; } = new List<Guid>();
    }
}
