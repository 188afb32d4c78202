/*
 * Describes a coloured border with a main and an alternate colour and four independent edge
 * widths. It also carries flags for linked dimensions, scaling with source size, carousel default
 * colours and easing, plus a flash speed.
 */
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.Osd;

namespace Server.WebAPI.Interface.Models.Dto
{
    public class ColourBorderDto
    {
        public ColourDto BorderColour { get; set; }
        public ColourDto BorderAltColour { get; set; }

        public int LeftBorderWidth { get; set; }
        public int TopBorderWidth { get; set; }
        public int RightBorderWidth { get; set; }
        public int BottomBorderWidth { get; set; }
        public bool DimensionLinked { get; set; }
        public bool ScaleWithSourceSize { get; set; }
        public bool UseCarouselDefaultColours { get; set; }
        public bool UseEasing { get; set; }
        public BorderFlashSpeed FlashSpeed { get; set; }
    }
}
