/*
 * Layout copy of an OSD background's placement, with the scaling reference held as two integers
 * and the colour as a packed ARGB integer. The constructor gives a new instance zero margins,
 * top-left alignment and no scaling.
 */
namespace Server.Domain.Models.Layouts
{
    using System.Drawing;

    using Server.Domain.Enums;

    public class LayoutOsdBackgroundPosition
    {
        public LayoutOsdBackgroundPosition()
        {
            this.LeftMargin = 0;
            this.RightMargin = 0;
            this.TopMargin = 0;
            this.BottomMargin = 0;
            this.Alignment = AlignmentArea.TopLeft;
            this.IsOsdScaled = false;
            this.ScalingReferenceWidth = 0;
            this.ScalingReferenceHeight = 0;
            // Starts transparent, unlike OsdBackgroundPosition, which starts opaque black; the
            // stored colour below has alpha 255 and is packed with ToArgb.
            this.IsBackgroundTransparent = true;
            this.BackgroundColourArgb = Color.FromArgb(255, 79, 128, 255).ToArgb();
        }

        public int LeftMargin { get; set; }

        public int RightMargin { get; set; }

        public int TopMargin { get; set; }

        public int BottomMargin { get; set; }

        public AlignmentArea Alignment { get; set; }

        public bool IsOsdScaled { get; set; }

        public int ScalingReferenceHeight { get; set; }

        public int ScalingReferenceWidth { get; set; }

        public bool IsBackgroundTransparent { get; set; }

        public int BackgroundColourArgb { get; set; }
    }
}
