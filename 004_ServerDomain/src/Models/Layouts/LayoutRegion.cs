/*
 * Serializable region of a layout window: its template row and column, carousel flags, the list of
 * sources it shows, and its OSD, coloured border and frame settings.
 */
namespace Server.Domain.Models.Layouts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class LayoutRegion
    {
        public int TemplateRow;

        public int TemplateColumn;

        public bool IsCarouselActive;
        
        public bool SkipVisionNoSignalCarousel;

        public List<LayoutSource> Sources;

        public LayoutOsdModel OsdModel;

        public LayoutColouredBorderModel BorderModel;

        public LayoutWindowFrameModel FrameModel;
    }
}
