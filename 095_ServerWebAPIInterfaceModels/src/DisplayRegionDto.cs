/*
 * Describes one display region as a tree: a region can hold child regions in Regions, a schedule
 * of sources with the current one, its window geometry and handle, and its cell in a template
 * grid. It also carries flags for carousel, audio, Osd and coloured border state.
 */
using Server.WebAPI.Interface.Models.Dto;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.Primitives;
using System;
using System.Collections.Generic;

namespace Server.WebAPI.Interface.Models
{
    public class DisplayRegionDto
    {
        public Guid DisplayRegionId { get; set; }
        public bool IsCarousel { get; set; }
        public bool IsCarouselActive { get; set; }
        public bool SkipVisionNoSignalCarousel { get; set; }
        public bool IsAnchored { get; set; }
        public SourceScheduleDto CurrentSource { get; set; }
        /// <summary>
        /// Left null unless set, unlike Sources, so code walking the tree must check it before
        /// recursing.
        /// </summary>
        public List<DisplayRegionDto> Regions { get; set; }
        /// <summary>
        /// Starts as an empty list, so a fresh instance can be iterated without a null check.
        /// </summary>
        public List<SourceScheduleDto> Sources { get; set; } = new List<SourceScheduleDto>();
        public string Title { get; set; }
        public RectangleDto WindowRect { get; set; }
        public string WindowHandle { get; set; }
        public TemplateDto Template { get; set; }
        public WindowStyle WindowStyle { get; set; }
        public bool IsTransparent { get; set; }
        public int Rotation { get; set; }
        public string TemplateCellName { get; set; }
        public int Row { get; set; }
        public int Column { get; set; }
        public int RowSpan { get; set; }
        public int ColumnSpan { get; set; }
        public DisplayRegionWindowPropertiesDto WindowPropertiesDto { get; set; }

        public bool IsAudioSupportedOnCurrentSource { get; set; }
        public bool IsAudioEnabled { get; set; }

        public bool IsMaximised { get; set; }
        public bool IsOsdConfigured { get; set; }
        public bool HasColouredBorderConfigured { get; set; }
        public WindowFrameDto WindowFrame { get; set; }
    }
}
