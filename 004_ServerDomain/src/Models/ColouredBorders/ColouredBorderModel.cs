/*
 * Holds the settings of a coloured border: colours, four side widths, flashing and scaling. The
 * constructor sets a half-transparent red, a transparent alternate colour, widths of 30 and no
 * flashing. Those are the same colours as the Rgb and Sqx provider defaults. UpdateFrom copies
 * every setting from another model but leaves BorderInstance and SynchronisationObject untouched.
 * UpdateScalingReferenceSize records the first size passed while scaling with the source is on.
 */
using System.Drawing;

namespace Server.Domain.Models.ColouredBorders
{
    using NativeAPIs.Shared.Vfx.Interfaces;

    using Server.Domain.Enums;

    public class ColouredBorderModel : IColouredBorderModel
    {
        public ColouredBorderModel()
        {
            // Alpha 128 of 255 makes the default colour about half transparent.
            this.BorderColour = Color.FromArgb(128, 255, 79, 79);
            this.BorderAltColour = Color.Transparent;
            this.LeftBorderWidth = 30;
            this.TopBorderWidth = 30;
            this.RightBorderWidth = 30;
            this.BottomBorderWidth = 30;
            this.DimensionLinked = false;
            this.ScaleWithSourceSize = false;
            this.UseCarouselDefaultColours = true;
            this.UseEasing = false;
            this.FlashSpeed = BorderFlashSpeed.Off;
        }

        /// <summary>
        /// Each model gets its own new object, and UpdateFrom does not copy it.
        /// </summary>
        public object SynchronisationObject { get; set; } = new object();

        public Color BorderColour { get; set; }
        public Color BorderAltColour { get; set; }
        public int LeftBorderWidth { get; set; }
        public int TopBorderWidth { get; set; }
        public int RightBorderWidth { get; set; }
        public int BottomBorderWidth { get; set; }
        /// <summary>
        /// Stays empty unless ScaleWithSourceSize is on; see UpdateScalingReferenceSize.
        /// </summary>
        public Size ScalingReferenceSize { get; set; }
        public bool DimensionLinked { get; set; }
        public bool ScaleWithSourceSize { get; set; }
        public bool UseCarouselDefaultColours { get; set; }
        public bool UseEasing { get; set; }
        public BorderFlashSpeed FlashSpeed { get; set; }
        public IBorder BorderInstance { get; set; }

        /// <summary>
        /// Also copies ScalingReferenceSize, so this model takes the other's recorded size instead
        /// of recording its own.
        /// </summary>
        public void UpdateFrom(IColouredBorderModel model)
        {
            this.BorderColour = model.BorderColour;
            this.BorderAltColour = model.BorderAltColour;
            this.LeftBorderWidth = model.LeftBorderWidth;
            this.TopBorderWidth = model.TopBorderWidth;
            this.RightBorderWidth = model.RightBorderWidth;
            this.BottomBorderWidth = model.BottomBorderWidth;
            this.DimensionLinked = model.DimensionLinked;
            this.ScaleWithSourceSize = model.ScaleWithSourceSize;
            this.UseCarouselDefaultColours = model.UseCarouselDefaultColours;
            this.UseEasing = model.UseEasing;
            this.FlashSpeed = model.FlashSpeed;
            this.ScalingReferenceSize = model.ScalingReferenceSize;
        }

        public void UpdateScalingReferenceSize(NordeviaSize referenceSize)
        {
            // Turning scaling off clears the reference, so turning it on again records a fresh
            // size.
            if (!this.ScaleWithSourceSize)
            {
                this.ScalingReferenceSize = Size.Empty;
                return;
            }

            if (this.ScaleWithSourceSize)
            {
                // Only the first size is kept. A reference of 1920x1080 stays even if a later call
                // passes 1280x720.
                if (this.ScalingReferenceSize.IsEmpty)
                {
                    this.ScalingReferenceSize = new Size((int)referenceSize.Width, (int)referenceSize.Height);
                }
            }
        }
    }
}
