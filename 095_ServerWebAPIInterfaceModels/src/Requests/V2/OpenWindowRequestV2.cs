using Core.Utility.Attributes;
using Server.WebAPI.Interface.Models.Dto;
using Server.WebAPI.Interface.Models.Primitives;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests.V2
{
    public class OpenWindowRequestV2
    {
        [Required]
        [MinimumElements(1)]
        public List<SourceOpenParamsDto> Sources { get; set; }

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

    public class SqxOpenSourceParamDto
    {
        public double Rate { get; set; }
        public long StartTime { get; set; }
    }
}
