/*
 * Builds OsdText objects bound to the injected OSD backend. It converts the server's alignment
 * area into the backend alignment and copies the remaining settings across. Nothing is drawn until
 * AttachToWindow is called on the result.
 */
using System.Drawing;
using NativeAPIs.VfxEasy.Common;
using NativeAPIs.VfxManaged.Osd;
using NativeAPIs.VfxManaged.Osd.Enums;
using Server.Domain.Enums;

namespace NativeAPIs.VfxEasy.Osd.Factories
{
    public class OsdTextFactory : IOsdTextFactory
    {
        private readonly IVfxManagedOsd vfxOsd;

        public OsdTextFactory(IVfxManagedOsd vfxOsd)
        {
            this.vfxOsd = vfxOsd;
        }

        /// <summary>
        /// The margin defaults to an empty rectangle, all zeros, when not supplied.
        /// </summary>
        public IOsdText CreateOsdText(string text, IOsdFont font, IVfxColour textColour, IVfxColour backgroundColour, AlignmentArea alignment, Size scalingReferenceSize, bool enabledWordWrap, bool enabledUnderline, Rectangle margin = new Rectangle())
        {
            return new OsdText(vfxOsd)
            {
                Alignment = GetAlignment(alignment),
                BackgroundColour = backgroundColour as VfxColour,
                Font = font,
                Margin = margin,
                ScalingReferenceSize = scalingReferenceSize,
                Text = text,
                TextColour = textColour as VfxColour,
                WordWrapEnabled = enabledWordWrap,
                UnderlineEnabled = enabledUnderline
            };
        }

        /// <summary>
        /// Maps the eight edge and corner areas to their backend equivalents. For example, Bottom
        /// becomes BottomCentre and Left becomes CentreLeft. Any value not listed, a centre area
        /// included, falls to Centre.
        /// </summary>
        private static VfxAlignment GetAlignment(AlignmentArea alignment)
        {
            switch (alignment)
            {
                case AlignmentArea.TopLeft:
                    return VfxAlignment.TopLeft;
                case AlignmentArea.Bottom:
                    return VfxAlignment.BottomCentre;
                case AlignmentArea.BottomRight:
                    return VfxAlignment.BottomRight;
                case AlignmentArea.BottomLeft:
                    return VfxAlignment.BottomLeft;
                case AlignmentArea.Left:
                    return VfxAlignment.CentreLeft;
                case AlignmentArea.Right:
                    return VfxAlignment.CentreRight;
                case AlignmentArea.TopRight:
                    return VfxAlignment.TopRight;
                case AlignmentArea.Top:
                    return VfxAlignment.TopCentre;
                default:
                    return VfxAlignment.Centre;
            }
        }
    }
}
