using Core.Utility.Attributes;
using Server.WebAPI.Interface.Models.Primitives;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class OpenWindowRequest
    {
        /// <summary>
        /// If only one sourceId is specified, just that source is opened.
        /// If more than one supplied:
        /// If no template is supplied, uses default.
        /// If template, but no region, opens all in first free region.
        /// If template and region:
        ///    If not carousel, opens first free in region.
        ///    If Carousel, open all in the region.  
        /// </summary>
        [Required]
        [MinimumElements(1)]
        public List<Guid> SourceDefinitionIds { get; set; }

        public RectangleDto Location { get; set; }

        /// <summary>
        /// TemplateCell in form "Template/Cell"
        /// </summary>
        public string TemplateCell { get; set; }

        public int CommandLineWindowNumber { get; set; }

        /// <summary>
        /// Gets or sets whether the window border will be drawn.
        /// </summary>
        public bool ShowBorders { get; set; }

        /// <summary>
        /// Gets or sets whether the window's background is transparent.
        /// </summary>
        [Required]
        public bool IsTransparent { get; set; }


        /// <summary>
        /// Gets or sets whether the window is maximised
        /// </summary>
        [Required]
        public bool IsMaximised { get; set; }

        /// <summary>
        /// Gets or sets whether the windows location is anchored.
        /// </summary>
        [Required]
        public bool IsAnchored { get; set; }
    }
}
