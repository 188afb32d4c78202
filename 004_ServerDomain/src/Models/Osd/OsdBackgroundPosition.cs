/*
 * Runtime OSD background placement used by OsdModel: margins, alignment, an optional scaling
 * reference size and a System.Drawing colour. A new instance has zero margins, top-left alignment,
 * no scaling and an opaque black background that is not transparent.
 */
namespace Server.Domain.Models.Osd
{
    using System.Drawing;

    using Server.Domain.Enums;

    public class OsdBackgroundPosition
    {
        public OsdBackgroundPosition()
        {
            this.LeftMargin = 0;
            this.RightMargin = 0;
            this.TopMargin = 0;
            this.BottomMargin = 0;
            this.Alignment = AlignmentArea.TopLeft;
            this.IsOsdScaled = false;
            // Size.Empty means no reference has been captured yet;
            // OsdModel.UpdateScalingReferenceSize fills it only while it is empty.
            this.ScalingReferenceSize = Size.Empty;
            this.IsBackgroundTransparent = false;
            this.BackgroundColour = Color.FromArgb(255, 0, 0, 0);
        }

        public int LeftMargin { get; set; }

        public int RightMargin { get; set; }

        public int TopMargin { get; set; }

        public int BottomMargin { get; set; }

        public AlignmentArea Alignment { get; set; }
        
        public bool IsOsdScaled { get; set; }

        public Size ScalingReferenceSize { get; set; }

        public bool IsBackgroundTransparent { get; set; }

        public Color BackgroundColour { get; set; }
    }
}
