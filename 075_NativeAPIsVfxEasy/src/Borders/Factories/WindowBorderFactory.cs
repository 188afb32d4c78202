/*
 * Builds WindowBorder objects that share the injected border backend, filling in the settings
 * through the internal property setters. The returned border draws nothing until AttachToWindow is
 * called on it.
 */
using System.Drawing;
using NativeAPIs.VfxEasy.Borders.Structs;
using NativeAPIs.VfxEasy.Common;
using NativeAPIs.VfxManaged.Borders;

namespace NativeAPIs.VfxEasy.Borders.Factories
{
    public class WindowBorderFactory : IWindowBorderFactory
    {
        private readonly IVfxManagedBorders vfxManagedBorders;

        public WindowBorderFactory(IVfxManagedBorders vfxManagedBorders)
        {
            this.vfxManagedBorders = vfxManagedBorders;
        }

        /// <summary>
        /// The default of null for borderBlinkSettings applies only when the call is made through
        /// the WindowBorderFactory type. The interface declares no default, so callers using
        /// IWindowBorderFactory must pass the argument.
        /// </summary>
        public IWindowBorder CreateWindowBorder(Rectangle border, VfxColour onColour, VfxColour offColour, Size scalingReferenceSize, BorderBlinkSettings borderBlinkSettings = null)
        {
            return new WindowBorder(vfxManagedBorders)
            {
                Border = border,
                OnColour = onColour,
                OffColour = offColour,
                ScalingReferenceSize = scalingReferenceSize,
                BorderBlinkSettings = borderBlinkSettings
            };
        }
    }
}
