/*
 * Describes a coloured border's settings, the IBorder instance that shows it and a
 * SynchronisationObject. UpdateFrom copies settings between models; UpdateScalingReferenceSize
 * records a reference size while scaling with the source is on.
 */
using System.Drawing;

namespace Server.Domain.Models.ColouredBorders
{
    using NativeAPIs.Shared.Vfx.Interfaces;

    using Server.Domain.Enums;

    public interface IColouredBorderModel
    {
        Color BorderColour { get; set; }

        Color BorderAltColour { get; set; }

        int LeftBorderWidth { get; set; }

        int TopBorderWidth { get; set; }

        int RightBorderWidth { get; set; }

        int BottomBorderWidth { get; set; }

        Size ScalingReferenceSize { get; set; }

        bool DimensionLinked { get; set; }

        bool ScaleWithSourceSize { get; set; }

        bool UseCarouselDefaultColours { get; set; }

        bool UseEasing { get; set; }

        BorderFlashSpeed FlashSpeed { get; set; }

        IBorder BorderInstance { get; set; }

        object SynchronisationObject { get; set; }

        void UpdateFrom(IColouredBorderModel model);

        void UpdateScalingReferenceSize(NordeviaSize referenceSize);
    }
}
