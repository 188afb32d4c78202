namespace Server.Service.WallController.Operations.Border
{
    using global::Core.Utility;
    using NativeAPIs.Shared.Vfx.Interfaces;
    using NativeAPIs.VfxEasy;
    using NativeAPIs.VfxEasy.Borders;
    using NativeAPIs.VfxEasy.Borders.Factories;
    using NativeAPIs.VfxEasy.Borders.Structs;
    using NativeAPIs.VfxEasy.Common.Factories;
    using System.Drawing;
    using Domain.Models.ColouredBorders;
    using Domain.Models;
    using NativeAPIs.VfxManaged.Borders.Enums;

    /// <summary>
    /// The Border Factory.
    /// </summary>
    public class BorderFactory : IBorderFactory
    {
        private readonly IBorderFlashSpeedFactory borderFlashSpeedFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="BorderFactory"/> class.
        /// </summary>
        /// <param name="borderFlashSpeedFactory">The Border Flash Speed Factory.</param>
        /// <param name="windowBorderFactory">The Window Border Factory.</param>
        public BorderFactory(IBorderFlashSpeedFactory borderFlashSpeedFactory, IWindowBorderFactory windowBorderFactory)
        {
            this.borderFlashSpeedFactory = borderFlashSpeedFactory;
            this.WindowBorderFactory = windowBorderFactory;
            this.VfxColourFactory = new VfxColourFactory();
        }

        /// <summary>
        /// Gets the native API border factory.
        /// </summary>
        public IWindowBorderFactory WindowBorderFactory { get; }

        /// <summary>
        /// Gets the native API colour factory.
        /// </summary>
        public IVfxColourFactory VfxColourFactory { get; }

        /// <summary>
        /// Create a Native Border Object from a Coloured Border model
        /// </summary>
        /// <param name="colourBorderModel">The coloured border model</param>
        /// <returns>The Border created</returns>
        /// <exception cref="VfxComponentException">
        /// Has been thrown if an unexpected Error has occured. Logging has been provided en-route to get log entries to have
        /// extra information to assist in debugging.
        /// </exception>
        public IBorder CreateBorderFromModel(IColouredBorderModel colourBorderModel)
        {
            ValueGuard.ThrowIfNull(colourBorderModel, nameof(colourBorderModel));
            ValueGuard.ThrowIfEmpty(colourBorderModel.BorderColour, nameof(colourBorderModel));
            ValueGuard.ThrowIfEmpty(colourBorderModel.BorderAltColour, nameof(colourBorderModel.BorderAltColour));

            var borderRectangle = new Rectangle(
                colourBorderModel.LeftBorderWidth,
                colourBorderModel.TopBorderWidth,
                colourBorderModel.RightBorderWidth,
                colourBorderModel.BottomBorderWidth);

            var borderOn = this.VfxColourFactory.CreateColour(colourBorderModel.BorderColour);
            var borderOff = this.VfxColourFactory.CreateColour(colourBorderModel.BorderAltColour);

            var size = Size.Empty;

            if (colourBorderModel.ScaleWithSourceSize)
            {
                size = colourBorderModel.ScalingReferenceSize;
            }

            BorderBlinkSettings borderBlinkSettings = null;
            var flash = this.borderFlashSpeedFactory.IntFromBorderFlashSpeed(colourBorderModel.FlashSpeed);
            if (flash != 0)
            {
                var easing = colourBorderModel.UseEasing ? VfxEasing.LinearEasing : VfxEasing.NonEasing;
                borderBlinkSettings = new BorderBlinkSettings(flash, easing, flash, flash, easing, flash);
            }

            return this.WindowBorderFactory.CreateWindowBorder(borderRectangle, borderOn, borderOff, size, borderBlinkSettings);
        }

        /// <summary>
        /// Load a native border object from the input
        /// </summary>
        /// <param name="border">The border instance to be updated.</param>
        /// <param name="colourBorderModel">The Coloured Border Model.</param>
        /// <param name="windowRectSize">The Window Rect Size.</param>
        /// <param name="isSetWindowHandleRequired">The Set Window Handle Required.</param>
        /// <returns>The border instance which was passed in, specialised to type IBorder</returns>
        /// <exception cref="VfxComponentException">
        /// Has been thrown if an unexpected Error has occurred. Logging has been provided en-route to get log entries to have
        /// extra information to assist in debugging.
        /// </exception>
        public IBorder UpdateBorderFromModel(IBorder border, IColouredBorderModel colourBorderModel, NordeviaSize windowRectSize, out bool isSetWindowHandleRequired)
        {
            var windowBorder = border as IWindowBorder;
            ValueGuard.ThrowIfNull(windowBorder, nameof(border));
            ValueGuard.ThrowIfNull(colourBorderModel, nameof(colourBorderModel));
            ValueGuard.ThrowIfEmpty(colourBorderModel.BorderColour, nameof(colourBorderModel));
            ValueGuard.ThrowIfEmpty(colourBorderModel.BorderAltColour, nameof(colourBorderModel.BorderAltColour));

            var borderRectangle = new Rectangle(
                colourBorderModel.LeftBorderWidth,
                colourBorderModel.TopBorderWidth,
                colourBorderModel.RightBorderWidth,
                colourBorderModel.BottomBorderWidth);

            if (!borderRectangle.Equals(windowBorder.Border) || this.HasScalingChanged(colourBorderModel, windowBorder))
            {
                isSetWindowHandleRequired = true;
                return this.RecreateBorderFromModel(windowBorder, colourBorderModel, windowRectSize);
            }

            isSetWindowHandleRequired = false;
            return this.UpdateBorderSettingsFromModel(windowBorder, colourBorderModel);
        }

        /// <summary>
        /// This method checks if Window source size has changed or not.
        /// </summary>
        /// <param name="colourBorderModel">The colouredBorders Model</param>
        /// <param name="windowBorder">The window Border</param>
        /// <returns>Boolean value</returns>
        private bool HasScalingChanged(IColouredBorderModel colourBorderModel, IWindowBorder windowBorder)
        {
            if (colourBorderModel.ScaleWithSourceSize)
            {
                return windowBorder.ScalingReferenceSize.IsEmpty || !windowBorder.ScalingReferenceSize.Equals(colourBorderModel.ScalingReferenceSize);
            }

            return !windowBorder.ScalingReferenceSize.IsEmpty;
        }

        /// <summary>
        /// Destroys the given <paramref name="windowBorder"/> and creates a new one using the given <paramref name="colourBorderModel"/>.
        /// </summary>
        /// <param name="windowBorder">The native border object to destory.</param>
        /// <param name="colourBorderModel">The border model to use when recreating the border.</param>
        /// <param name="windowRectSize">The window rect size.</param>
        /// <returns>An instance of <see cref="IBorder"/>, containing the updates from the given <see cref="IColouredBorderModel"/>.</returns>
        /// <exception cref="VfxComponentException">
        /// Has been thrown if an unexpected Error has occurred. Logging has been provided en-route to get log entries to have extra
        /// information to assist in debugging.
        /// </exception>
        private IBorder RecreateBorderFromModel(IWindowBorder windowBorder, IColouredBorderModel colourBorderModel, NordeviaSize windowRectSize)
        {
            windowBorder.Dispose();

            return this.CreateBorderFromModel(colourBorderModel);
        }

        /// <summary>
        /// Updates the border settings based on the <paramref name="colourBorderModel"/>.
        /// </summary>
        /// <param name="windowBorder">The native border object to update.</param>
        /// <param name="colourBorderModel">The border model containing the latest settings to be applied.</param>
        /// <returns>An instance of <see cref="IBorder"/>, containing the updates from the given <see cref="IColouredBorderModel"/>.</returns>
        /// <exception cref="VfxComponentException">
        /// Has been thrown if an unexpected Error has occurred. Logging has been provided en-route to get log entries to have
        /// extra information to assist in debugging.
        /// </exception>
        private IBorder UpdateBorderSettingsFromModel(IWindowBorder windowBorder, IColouredBorderModel colourBorderModel)
        {
            var borderOn = this.VfxColourFactory.CreateColour(colourBorderModel.BorderColour);
            var borderOff = this.VfxColourFactory.CreateColour(colourBorderModel.BorderAltColour);

            BorderBlinkSettings borderBlinkSettings = null;
            var flash = this.borderFlashSpeedFactory.IntFromBorderFlashSpeed(colourBorderModel.FlashSpeed);
            if (flash != 0)
            {
                var easing = colourBorderModel.UseEasing ? VfxEasing.LinearEasing : VfxEasing.NonEasing;
                borderBlinkSettings = new BorderBlinkSettings(flash, easing, flash, flash, easing, flash);
            }

            if ((windowBorder.BorderBlinkSettings == null && borderBlinkSettings != null) ||
                (windowBorder.BorderBlinkSettings != null && !windowBorder.BorderBlinkSettings.Equals(borderBlinkSettings)))
            {
                windowBorder.ReapplyBlinkSettings(borderBlinkSettings);
            }
            
            if (!borderOn.Colour.Equals(windowBorder.OnColour.Colour) || !borderOff.Colour.Equals(windowBorder.OffColour.Colour))
            {
                windowBorder.ReapplyBorderColours(borderOn, borderOff);
            }

            return windowBorder;
        }
    }
}
