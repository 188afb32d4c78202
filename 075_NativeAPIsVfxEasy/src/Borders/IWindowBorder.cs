/*
 * Read-only view of a window border's settings, plus the calls that change its colours or blinking
 * on a border that is already attached. Dispose releases the border's drawing context.
 */
using System.Drawing;
using NativeAPIs.Shared.Vfx.Interfaces;
using NativeAPIs.VfxEasy.Borders.Structs;
using NativeAPIs.VfxEasy.Common;

namespace NativeAPIs.VfxEasy.Borders
{
    public interface IWindowBorder: IBorder
    {
        Rectangle Border { get; }
        Size ScalingReferenceSize { get; }
        VfxColour OnColour { get; }
        VfxColour OffColour { get; }
        BorderBlinkSettings BorderBlinkSettings { get; }
        void ReapplyBorderColours(VfxColour onColour, VfxColour offColour = null);
        void ReapplyBlinkSettings(BorderBlinkSettings borderBlinkSettings);
        void Dispose();
    }
}
