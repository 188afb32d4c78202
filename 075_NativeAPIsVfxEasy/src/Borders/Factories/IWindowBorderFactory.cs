/*
 * Contract for building a window border from a border rectangle, on and off colours, a scaling
 * reference size and blink settings, without attaching it to any window.
 */
using System.Drawing;
using NativeAPIs.VfxEasy.Borders.Structs;
using NativeAPIs.VfxEasy.Common;

namespace NativeAPIs.VfxEasy.Borders.Factories
{
    public interface IWindowBorderFactory
    {
        IWindowBorder CreateWindowBorder(Rectangle border, VfxColour onColour, VfxColour offColour, Size scalingReferenceSize, BorderBlinkSettings borderBlinkSettings);
    }
}
