/*
 * Converts coloured border settings between the domain model and the form stored in layouts. The
 * stored form flattens the reference Size into separate width and height fields and stores each
 * Color as an ARGB integer. A null input gives a null result in both directions. Converting back
 * from a layout also gives null when the licensing dongle type is x17, so such borders are not
 * restored on load.
 */
using System.Drawing;
using Server.Domain.Models.ColouredBorders;
using Server.Domain.Models.Layouts;
using Shared.Licensing.Interface;

namespace Server.Service.WallController.Operations.Layouts
{
    public class LayoutColouredBorderTranslator : ILayoutColouredBorderTranslator
    {
        private readonly ILicensing licensing;

        public LayoutColouredBorderTranslator(ILicensing licensing)
        {
            this.licensing = licensing;
        }

        /// <summary>
        /// ToArgb packs alpha, red, green and blue into one int. Colour values round-trip through
        /// FromArgb, but a colour created from a known name comes back as an unnamed colour with
        /// the same ARGB.
        /// </summary>
        public LayoutColouredBorderModel ToLayoutColouredBorderModel(IColouredBorderModel colouredBorderModel)
        {
            if (colouredBorderModel == null)
            {
                return null;
            }

            // The border widths and flags are copied one-to-one, so a field added to both models
            // must be added here and in the reverse mapping.
            return new LayoutColouredBorderModel()
            {
                TopBorderWidth = colouredBorderModel.TopBorderWidth,
                BottomBorderWidth = colouredBorderModel.BottomBorderWidth,
                RightBorderWidth = colouredBorderModel.RightBorderWidth,
                LeftBorderWidth = colouredBorderModel.LeftBorderWidth,
                DimensionLinked = colouredBorderModel.DimensionLinked,
                FlashSpeed = colouredBorderModel.FlashSpeed,
                UseCarouselDefaultColours = colouredBorderModel.UseCarouselDefaultColours,
                UseEasing = colouredBorderModel.UseEasing,
                ScaleWithSourceSize = colouredBorderModel.ScaleWithSourceSize,
                ScalingReferenceHeight = colouredBorderModel.ScalingReferenceSize.Height,
                ScalingReferenceWidth = colouredBorderModel.ScalingReferenceSize.Width,
                BorderAltColourArgb = colouredBorderModel.BorderAltColour.ToArgb(),
                BorderColourArgb = colouredBorderModel.BorderColour.ToArgb()
            };

        }

        public ColouredBorderModel FromLayoutColouredBorderModel(LayoutColouredBorderModel layoutModel)
        {
            // The licensing check applies only in this direction; saving a border to a layout is
            // not restricted.
            if (layoutModel == null || licensing.GetDongleType() == DongleType.x17)
            {
                return null;
            }

            return new ColouredBorderModel()
            {
                TopBorderWidth = layoutModel.TopBorderWidth,
                BottomBorderWidth = layoutModel.BottomBorderWidth,
                RightBorderWidth = layoutModel.RightBorderWidth,
                LeftBorderWidth = layoutModel.LeftBorderWidth,
                DimensionLinked = layoutModel.DimensionLinked,
                FlashSpeed = layoutModel.FlashSpeed,
                UseCarouselDefaultColours = layoutModel.UseCarouselDefaultColours,
                UseEasing = layoutModel.UseEasing,
                ScaleWithSourceSize = layoutModel.ScaleWithSourceSize,
                ScalingReferenceSize = new Size(layoutModel.ScalingReferenceWidth, layoutModel.ScalingReferenceHeight),
                BorderAltColour = Color.FromArgb(layoutModel.BorderAltColourArgb),
                BorderColour = Color.FromArgb(layoutModel.BorderColourArgb)
            };
        }
    }
}
