/*
 * Positions an OSD with four margins and a nine-way alignment, and sets its scaling, background
 * transparency and background colour.
 */
using Server.WebAPI.Interface.Models.Enums;

namespace Server.WebAPI.Interface.Models.Osd
{
    public class OsdBackgroundPositionDto
    {
        public int LeftMargin { get; set; }
        public int RightMargin { get; set; }
        public int TopMargin { get; set; }
        public int BottomMargin { get; set; }
        public AlignmentArea Alignment { get; set; }
        public bool IsOsdScaled { get; set; }
        public bool IsBackgroundTransparent { get; set; }
        public ColourDto BackgroundColour { get; set; }
    }
}
