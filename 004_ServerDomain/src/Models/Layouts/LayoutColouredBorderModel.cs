/*
 * Coloured border settings kept with a layout region: two ARGB colours, a width for each edge, a
 * linked-dimension flag, optional scaling against a reference width and height, and flash speed
 * and easing. Unlike most layout models it is not marked Serializable.
 */
namespace Server.Domain.Models.Layouts
{
    using Server.Domain.Enums;

    public class LayoutColouredBorderModel
    {
        public int BorderColourArgb { get; set; }

        public int BorderAltColourArgb { get; set; }

        public int LeftBorderWidth { get; set; }

        public int TopBorderWidth { get; set; }
        
        public int RightBorderWidth { get; set; }

        public int BottomBorderWidth { get; set; }

        public bool DimensionLinked { get; set; }

        public bool ScaleWithSourceSize { get; set; }

        public int ScalingReferenceHeight { get; set; }
        
        public int ScalingReferenceWidth { get; set; }
        
        public bool UseCarouselDefaultColours { get; set; }

        public bool UseEasing { get; set; }

        public BorderFlashSpeed FlashSpeed { get; set; }
    }
}
